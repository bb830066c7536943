/*
 * A text field that a click makes Active and Clear can empty. Off Android it can show a blinking
 * "|" cursor by appending it to the GUIText and stripping it again, with cursorActive recording
 * whether the last character is currently that cursor. DeleteCursor removes a visible cursor and
 * resets cursorTimer, and both state setters call it. As a result, the field never changes state
 * with a stray cursor left in its text.
 */
using UnityEngine;

public class GUI_TextField : MonoBehaviour
{
    public enum State
    {
        Active, InActive
    }

    public float cursorTime = 0.4f;
    public float cursorTimer = 0f;
    public bool cursorActive = false;

    public State state;
    public GUIText textfield;
    public MASC_Page page;
    public int fieldIndex;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case State.Active:
                break;
            case State.InActive:
                break;
        }
    }

    void OnMouseUp()
    {
        SetActive();
    }

    void HandleCursor()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            if (cursorActive == true)
            {
                // Cuts the last character on the assumption that it is the cursor added below, for
                // example "abc|" becomes "abc". Writing the text directly while cursorActive is
                // true would make this cut a real character.
                textfield.GetComponent<GUIText>().text = textfield.GetComponent<GUIText>().text.Substring(0, textfield.GetComponent<GUIText>().text.Length - 1);
                cursorActive = false;
            }
            else
            {
                textfield.GetComponent<GUIText>().text = textfield.GetComponent<GUIText>().text + "|";
                cursorActive = true;
            }
        }
    }

    void DeleteCursor()
    {
        // Restarting the timer gives the cursor a full interval before its next blink after a
        // state change.
        cursorTimer = 0f;
        if (Application.platform != RuntimePlatform.Android)
        {
            if (cursorActive == true)
            {
                textfield.GetComponent<GUIText>().text = textfield.GetComponent<GUIText>().text.Substring(0, textfield.GetComponent<GUIText>().text.Length - 1);
                cursorActive = false;
            }
        }
    }

    public void SetActive()
    {
        state = State.Active;
        DeleteCursor();
    }

    public void SetInActive()
    {
        state = State.InActive;
        DeleteCursor();
    }

    public void Clear()
    {
        textfield.GetComponent<GUIText>().text = "";
    }

}
