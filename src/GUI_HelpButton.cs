/*
 * Opens the diary panel at its default page when tapped or clicked during normal play. Start turns
 * the object name into a Data.aObj row index, and Update converts the first touch into hover and
 * release calls. OnMouseUp hides the inventory and interface, blocks player input, pauses time and
 * switches the game state to Diary.
 */
using UnityEngine;

public class GUI_HelpButton : MonoBehaviour
{
    //Variables
	public int slotIndex;
    public string sName;
    public bool over;
    public bool touchBeganHere;
    public int diaryIndex;
    public GUI_Button_Feedback highlighting;
    

	// Use this for initialization
	public void Start ()
    {
        // A leading "!" is stripped, and an empty object name would make Substring throw.
        if (gameObject.name.Substring(0,1) == "!")
        {
            sName = gameObject.name.Substring(1);
        }
        else
            sName = gameObject.name;

        // Length of the 2-D array counts all elements, so with 16 columns per row, 80 elements
        // give 5 rows. There is no break, so the last row whose column 1 matches wins; a match at
        // rows 1 and 3 leaves sName as "3".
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

            // While the touch stays on the button, the hover handler is called every frame.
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

            // Release while over runs OnMouseUp before OnMouseExit, with over already cleared,
            // which OnMouseUp does not check.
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
        // Gated like GUI_DiaryButton: only in play mode, outside dialogs, with input unblocked,
        // the interpreter working and no icon on the cursor.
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
            Data.MGS.inventory.hideInventory();
            print("Execute");
            Data.MGS.HideInterface();
            over = false;
            Data.menu = true;
            Data.MGS.TooltipTopAlwaysVisible = false;
            Data.MGS.hideTooltip();
            // Unlike GUI_DiaryButton, Show is called without a page argument.
            GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().Show();
            GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();
            Data.MGS.BlockPlayerInput(true);

            Data.MGS.playMode = false;
            CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main, true);
            // A near-zero time scale freezes time-scaled updates while the diary is open.
            Time.timeScale = 0.00000000001f;
            Data.MGS.interpreter.CancelCharacterAction();
            Data.ChangeGameState(GameStateManager.GameState.Diary);
        }

    }
}
