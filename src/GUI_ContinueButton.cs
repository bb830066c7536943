/*
 * Resumes play from the in-game menu when its screen-space GUITexture is tapped or clicked. Update
 * turns the first touch into hover and release events. OnMouseUp, reached from that touch path or
 * from Unity's mouse messages, closes the menu panels and restores the play state that
 * GUI_MenuButton stored in the shared Data and Data.MGS fields.
 */
using UnityEngine;

public class GUI_ContinueButton : MonoBehaviour
{
    //Variables
    public int slotIndex;
    public string sName;
    public bool over;
    public bool touchBeganHere;
    public GameObject saveLocationRequester;
    public GUI_Button_Feedback highlighting;

    public void Start()
    {
        if(gameObject.GetComponent<GUI_Button_Feedback>())
        {
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }

    }

    public void Update()
    {
        // Only the first touch is tracked. A press that starts on the texture, or a drag that
        // enters it, sets over. A release while over fires OnMouseUp and then OnMouseExit, and
        // dragging off clears over without a click.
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
                if(touch.phase == TouchPhase.Moved)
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
        
    }

    public void OnMouseUp()
    {

        // Data.clickRecognized is set below so that other handlers gated on it ignore the same
        // press, and Data.blockMenuInput suppresses the button entirely.
        if (!(Data.clickRecognized) && !Data.blockMenuInput)
        {
            if (highlighting)
            {
                highlighting.Click();

                if (highlighting.clickSound)
                {
                    Data.MGS.interpreter.PlaySound(highlighting.clickSound);
                }
            }

            Data.clickRecognized = true;
            Data.menu = false;

            if (!(Data.MGS.fullScreen))
                Data.MGS.TooltipTopAlwaysVisible = true;

            Data.MGS.showTooltip();
            // GameObject.Find does not return inactive objects, so each named panel must be active
            // here or the GetComponent call throws.
            GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
            GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().Hide();
            GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();
            GameObject.Find("PanelOptionsGUI").GetComponent<MenuOptionsPanel>().Hide();
            saveLocationRequester.SetActive(false);
            Data.MGS.blockInput = false;
            Data.wantsToMenu = false;
            Data.MGS.playMode = true;
            Data.MGS.ResetPanelText();
            // Restores normal speed after the near-zero time scale set when the menu opened.
            Time.timeScale = 1;
            Data.clickRecognized = true;

            // Re-shows the close-up button only if GUI_MenuButton recorded it as active when the
            // menu opened.
            if (Data.closeUpButton != null && Data.closeUpButtonActive)
                Data.closeUpButton.gameObject.SetActive(true);

            Data.ChangeGameState(GameStateManager.GameState.Normal);
        }
    }
}
