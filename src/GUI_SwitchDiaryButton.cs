/*
 * Opens the diary panel at diaryIndex on a click or tap and switches the game into menu mode.
 * Update copies mouse events for the first touch: a touch that begins on the GUITexture sets over,
 * lifting it while over calls OnMouseUp and then OnMouseExit, and dragging off cancels the press.
 * OnMouseUp acts only while Data.clickRecognized and Data.blockMenuInput are both false. It then
 * sets clickRecognized, so the shown save and load buttons, which check that flag, ignore the
 * click.
 */
using UnityEngine;


public class GUI_SwitchDiaryButton : MonoBehaviour {
	public int slotIndex;
	public string sName; //name of the item/character
	public bool over=false;
	public bool touchBeganHere=false;

    public int diaryIndex;

	public GUI_Button_Feedback highlighting;

    public void Start()
    {
        if (gameObject.GetComponent<GUI_Button_Feedback>())
        {
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }
    }


    public void Update()
    {
        if (Input.touchCount > 0)
        {
            // Only the first touch is followed, and any other fingers are ignored.
            Touch touch = Input.touches[0];

            if (over == true)
                {
                    OnMouseOver();
                }

            if (touch.phase == TouchPhase.Began)
            {
                if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {
                    //The player pushes their finger into the touch button
                    over = true;
                    touchBeganHere = true;
                    OnMouseEnter();
                }
            }

            if (over == true && touch.phase == TouchPhase.Ended)
            {
                //The player lifts their finger from the touch button
                touchBeganHere = false;
                over = false;
                // over is cleared before this call, but OnMouseUp does not read it, so the click
                // still runs.
                OnMouseUp();
                OnMouseExit();
            }

            if (over == true)
            {
                // Dragging off the texture clears over, so lifting the finger later fires no
                // click.
                if (touch.phase == TouchPhase.Moved && !gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {
                    //The player has pushed their finger into the touch button, but moved it away without lifting it
                    over = false;
                    touchBeganHere = false;
                    OnMouseExit();
                    return;
                }
            }
            else if (touch.phase == TouchPhase.Moved && gameObject.GetComponent<GUITexture>().HitTest(touch.position))
            {
                //The touch move into the button
                over = true;
                // A finger dragged onto the button also sets over, so lifting it there counts as a
                // click even though touchBeganHere stays false.
                OnMouseOver();

            }
        }
    }


    public void OnMouseOver()
    {
    }

    public void OnMouseEnter()
    {
        //mouse is over the GUI Element

    }

    public void OnMouseDown()
    {

    }

    public void OnMouseExit()
    {

    }

    public void OnMouseUp()
    {
        print("Klick");

        if (!Data.clickRecognized && !Data.blockMenuInput)
        {

            // Set first, so further OnMouseUp calls do nothing until the flag is cleared again.
            Data.clickRecognized = true;
            if (highlighting)
            {
                highlighting.Click();
                if (highlighting.clickSound)
                {
                    Data.MGS.interpreter.PlaySound(highlighting.clickSound);
                }
            }
            print("Execute");


            Data.menu = true;
            Data.MGS.TooltipTopAlwaysVisible = false;
            Data.MGS.hideTooltip();

            // Both panels are looked up by name in the scene on each click.
            GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().Show(diaryIndex);
            GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();

            Data.MGS.BlockPlayerInput(true);

            CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main, true);

            Data.MGS.playMode = false;
            // A tiny positive timeScale rather than 0 nearly freezes time-based motion while the
            // diary is open.
            Time.timeScale = 0.00000000001f;
        }
    }
}
