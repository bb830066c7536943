/*
 * A clickable texture button: holding the mouse over it shows highlight, leaving restores normal,
 * and releasing restores normal and passes buttonIndex to the owning page's ExecuteButton.
 */
using UnityEngine;

public class GUI_Button : MonoBehaviour
{
    public enum State
    {
        Active, InActive
    }

    public State state;
    public MASC_Page page;
    public int buttonIndex;
    public Texture2D normal;
    public Texture2D highlight;
    public string buttonName;
    public GUITexture buttonObj;
    public GUIText text;

    // Use this for initialization
    void Start()
    {
        text.text = buttonName;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseOver()
    {
        if (Input.GetMouseButton(0))
        {
            GetComponent<GUITexture>().texture = highlight;
        }
    }

    void OnMouseExit()
    {
        GetComponent<GUITexture>().texture = normal;
    }

    void OnMouseUp()
    {
        GetComponent<GUITexture>().texture = normal;

        // MASC_Page.Initialize sets page but not buttonIndex, so each button's own value decides
        // which index the page receives.
        page.ExecuteButton(buttonIndex);

    }

}
