/*
 * Opens the diary panel from normal play when tapped or clicked. Start resolves the object's name
 * to a row index in Data.aObj, and Update converts the first touch into hover and release calls.
 * If play is active and idle, OnMouseUp hides the game interface, pauses time and switches the
 * game state to Diary.
 */
using UnityEngine;

public class GUI_DiaryButton : MonoBehaviour
{
    //Variables
    public int slotIndex;
    public string sName;
    public bool over;
    public bool touchBeganHere;
    public int diaryIndex;
    public GUI_Button_Feedback highlighting;

	public void Start ()
    {
        // A leading "!" is stripped from the object name, and an empty name would make Substring
        // throw.
        if (gameObject.name.Substring(0, 1) == "!")
        {
            sName = gameObject.name.Substring(1);
        }
        else
            sName = gameObject.name;

        // Data.aObj.Length counts every element, so dividing by 16 gives the row count when each
        // row has 16 columns. The loop does not stop at a match, so the last row whose column 1
        // equals the name wins. With no match, sName keeps the plain name.
        for (int k = 0; k < (Data.aObj.Length/16); k++)
        {
            if (Data.aObj[k, 1] == sName)
            {
                sName = k.ToString();
            }
        }

        if (gameObject.GetComponent<GUI_Button_Feedback>())
        {
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }
	}
	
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

            // Releasing while over triggers the click. A touch that slid onto the button after
            // starting elsewhere also counts, since only over is checked.
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
                OnMouseUp();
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
        print("Klick");
        // The click runs only in play mode, with no dialog, no blocked input, the interpreter
        // working and nothing held on the cursor.
        if (!Data.clickRecognized && !Data.MGS.inDialogState && !Data.MGS.blockInput && Data.MGS.playMode && !Data.MGS.inDialogState && Data.interpreterWork && Data.curIconOnMouse == -1) 
        {

            if (highlighting)
            {
                highlighting.Click();

                if (highlighting.clickSound)
                {
                    Data.MGS.interpreter.PlaySound(highlighting.clickSound);
                }
            }
            Data.MGS.HideInterface();
            over = false;
            
            Data.menu = true;
            Data.MGS.TooltipTopAlwaysVisible = false;
            Data.MGS.hideTooltip();
            GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().Show(4);
            GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();
            Data.MGS.BlockPlayerInput(true);

            Data.MGS.playMode = false;
            CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main, true);
            // A tiny positive time scale halts time-scaled motion until something sets it back to
            // 1, as GUI_ContinueButton does.
            Time.timeScale = 0.00000000001f;
            Data.MGS.interpreter.CancelCharacterAction();
            Data.ChangeGameState(GameStateManager.GameState.Diary);
        }

    }
}
