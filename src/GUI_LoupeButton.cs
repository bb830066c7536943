/*
 * On tap or click during normal play, hides the touch buttons, plays the feedback sound and calls
 * Data.highlightManager.SetHighlights. Start turns the object name into a Data.aObj row index, and
 * Update tracks the first touch as hover state. OnMouseUp runs the action when the shared gating
 * flags allow it and over is still set.
 */
using UnityEngine;

public class GUI_LoupeButton : MonoBehaviour
{
    //Variables
	public int slotIndex;
    public string sName;
    public bool over;
    public bool touchBeganHere;
    public GUI_Button_Feedback highlighting;
    

	// Use this for initialization
	public void Start ()
    {
        if (gameObject.name.Substring(0,1) == "!")
        {
            sName = gameObject.name.Substring(1);
        }
        else
            sName = gameObject.name;

        // Data.aObj.Length is the total element count, so dividing by 16 yields rows when each row
        // has 16 columns. The last matching row's index replaces the name.
        for (int k = 0; k < (Data.aObj.Length/16); k++)
        {
            if (Data.aObj[k, 1] == sName)
            {
                sName = k.ToString();
            }
        }

        if(gameObject.GetComponent<GUI_Button_Feedback>())
        {
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }
    }
	
	// Update is called once per frame
	public void Update ()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            if (over) OnMouseOver();

            if (touch.phase == TouchPhase.Began)
            {
                if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {
                    over = true;
                    touchBeganHere = true;
                    OnMouseEnter();
                }
            }

            // On touch release, this path clears over through OnMouseExit and does not call
            // OnMouseUp.
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                OnMouseExit();
            }

            if (over)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    if (!(gameObject.GetComponent<GUITexture>().HitTest(touch.position)))
                    {
                        over = false;
                        touchBeganHere = false;
                        OnMouseExit();
                    }
                }
            }
            else
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                    {
                        over = true;
                        OnMouseOver();
                    }
                }
            }
        }
	}

    public void OnMouseOver()
    {
       // Keeps over true while hovered, as OnMouseUp requires it.
       over = true;
    }

    public void OnMouseEnter()
    {
    }

    public void OnMouseDown()
    {        
    }

    public void OnMouseExit()
    {
        over = false;
    }

    public void OnMouseUp()
    {
        // Requires no earlier handled press, unblocked input, play mode, no dialog, a working
        // interpreter, an empty cursor and the pointer still over the button.
        if (!Data.clickRecognized && !Data.MGS.blockInput && Data.MGS.playMode && !Data.MGS.inDialogState && Data.interpreterWork && Data.curIconOnMouse == -1 && over)
        {
            Data.MGS.hideTouchButtons();
            print("Jo");
            if (highlighting)
            {
                // Calls Init on the feedback component where the other buttons call Click.
                highlighting.Init();

                if (highlighting.clickSound)
                {
                    Data.MGS.interpreter.PlaySound(highlighting.clickSound);
                }
            }
            print("Jo");

            // Marks the press handled and drops hover before refreshing highlights and clearing
            // the GUI hover index.
            Data.clickRecognized = true;
            over = false;
            Data.highlightManager.SetHighlights();

            Data.MGS.ResetGUIMouseOver();
        }
    }
}
