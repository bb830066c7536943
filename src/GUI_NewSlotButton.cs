/*
 * Saves the game into a new slot when clicked, then closes the load/save panel and returns to
 * normal play, or to the main menu if Data.wantsToMenu is set. OnMouseUp is a coroutine so the
 * saving message can be drawn before the save runs. The class has no touch handling of its own.
 */
using UnityEngine;
using System.Collections;

public class GUI_NewSlotButton : MonoBehaviour
{
    //Variables
    public int slotIndex;
    public string sName;
    public bool over;
    public bool touchBeganHere;
    public GameObject savingMessage;
    public GameObject plane;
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

    /// <summary>
    /// Unity runs mouse message handlers that return IEnumerator as coroutines.
    /// </summary>
    public IEnumerator OnMouseUp()
    {

        
            if (!Data.clickRecognized && !Data.blockMenuInput)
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
                plane.SetActive(true);
                savingMessage.SetActive(true);
                Time.timeScale = 1;
                // Waits for the end of the frame so plane and savingMessage are rendered before
                // Data.SaveFromNew runs.
                yield return new WaitForEndOfFrame();
                Data.SaveFromNew();
                savingMessage.SetActive(false);
                plane.SetActive(false);
                // Throws unless the parent carries a MenuLoadSavePanel.
                transform.parent.GetComponent<MenuLoadSavePanel>().Hide();
                Data.menu = false;

                if (!(Data.MGS.fullScreen))
                    Data.MGS.TooltipTopAlwaysVisible = true;
                Data.MGS.showTooltip();
                Data.MGS.click = false;
                Data.MGS.interact = false;
                Data.MGS.blockInput = false;
                Data.MGS.playMode = true;
                Data.MGS.ResetPanelText();
                Data.ChangeGameState(GameStateManager.GameState.Normal);


                // The normal-play state is set first. With wantsToMenu, the panel is hidden again,
                // menu is flagged and control passes to GoToMainMenu.
                if (Data.wantsToMenu)
                {
                    GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
                    Data.menu = true;

                    Data.MGS.GoToMainMenu();
                }
            }
	}
}
