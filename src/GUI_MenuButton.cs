/*
 * Opens the in-game load/save menu during normal play. Update converts a single touch into hover
 * and release calls. OnMouseUp hides the inventory and interface, shows PanelInGameLoadSave,
 * blocks player input, slows time to near zero and switches the game state to InGameMenu.
 * GUI_ContinueButton reverses these steps and reads the close-up button state stored here.
 */
using UnityEngine;

public class GUI_MenuButton : MonoBehaviour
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

        // With 16 columns per row, Data.aObj.Length / 16 is the row count. A later matching row
        // overrides an earlier one, and no match keeps the name.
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
        // Unlike the other buttons, this requires exactly one touch, so frames with two or more
        // touches are ignored.
        if (Input.touchCount == 1)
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

            // over stays true through OnMouseUp, which requires it, and OnMouseExit clears it
            // right after.
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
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
        print("Klick");
        // The click needs the same play-state conditions as the other in-game buttons plus over. A
        // mouse press released off the button, after OnMouseExit has cleared over, does nothing.
        if (!Data.clickRecognized && !Data.MGS.blockInput && Data.MGS.playMode && !Data.MGS.inDialogState && Data.interpreterWork && Data.curIconOnMouse == -1 && over)
        {
            if (highlighting)
            {
                highlighting.Click();

                if (highlighting.clickSound)
                {
                    Data.MGS.interpreter.PlaySound(highlighting.clickSound);
                }
            }
            print("Klick Executed");
            Data.MGS.inventory.hideInventory();
            // Order icons are cleared along with the inventory before the menu opens.
            Data.MGS.inventory.ClearOrderIcons();
      

            Data.clickRecognized = true;
            over = false;
            Data.menu = true;
            Data.MGS.TooltipTopAlwaysVisible = false;
            Data.MGS.hideTooltip();
            GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Show();
            GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();
            // Resets the touch feedback state before input is blocked and the full interface
            // hidden.
            Data.MGS.touchFeedbackState = 0;
            Data.MGS.BlockPlayerInput(true);
            Data.MGS.HideInterfaceFull();
            Data.MGS.playMode = false;
            // Near-zero time scale; GUI_ContinueButton and GUI_LoadButton set it back to 1.
            Time.timeScale = 0.00000000001f;

            Data.MGS.ResetGUIMouseOver();

            if (Data.closeUpButton != null)
            {
                // Records whether the close-up button was visible, so GUI_ContinueButton shows it
                // again only in that case.
                Data.closeUpButtonActive = Data.closeUpButton.gameObject.activeSelf;
                Data.closeUpButton.gameObject.SetActive(false);
            }						


            Data.ChangeGameState(GameStateManager.GameState.InGameMenu);         
        }

    }
}
