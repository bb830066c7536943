/*
 * Skips the playing video when tapped or clicked. Update turns the first touch into presses using
 * the GUITexture hit test. OnMouseUp gives click feedback, resets the main panel text, stops the
 * video, resets the interpreter, ends the video and hides the pause menu.
 */
using UnityEngine;

public class GUI_VideoSkipButton : MonoBehaviour {

    public Interpreter interpreter;
    public bool over;
    public bool touchBeganHere;
    public string sName;
    public GUI_Button_Feedback highlighting;

    // Use this for initialization
    void Start () {
        if (gameObject.GetComponent<GUI_Button_Feedback>())
        {
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }
        // Needs an object named PanelInventory that carries an Interpreter; Find returns null
        // otherwise, and this line then throws.
        interpreter = GameObject.Find("PanelInventory").GetComponent<Interpreter>();
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            Touch t = Input.touches[0];
            if (t.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(t.position))
            {
                over = true;
                touchBeganHere = true;
            }
            // A release while over triggers the skip, and a move off the texture cancels it. A
            // move back onto it sets over again, so a touch that began elsewhere and ends on the
            // button also skips.
            if (over && t.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
                OnMouseUp();
            }
            if (over && t.phase == TouchPhase.Moved)
            {
                if(!GetComponent<GUITexture>().HitTest(t.position))
                {
                    over = false;
                    touchBeganHere = false;
                }
            }
            if (!over && t.phase == TouchPhase.Moved)
            {
                if (GetComponent<GUITexture>().HitTest(t.position))
                {
                    over = true;
                }
            }
        }
	}

    public void OnMouseOver()
    {
    }

    public void OnMouseEnter()
    {
    }

    public void OnMouseDown()
    {

    }

    public void OnMouseExit()
    {
    }

    public void OnMouseUp()
    {
        if (highlighting)
        {
            highlighting.Click();
            if (highlighting.clickSound)
            {
                Data.MGS.interpreter.PlaySound(highlighting.clickSound);
            }
        }

        // Runs on touch release as well as mouse release, because Update calls it directly.
        Data.MGS.ResetPanelText();
        Data.MGS.StopVideo();
        interpreter.ResetInterpreterWork();
        Data.videoManager.EndVideo();

        Data.videoManager.pauseMenu.SetActive(false);
    }

}
