/*
 * Loads a saved game from the slot given by the SaveSlotFunctions on the button's parent. Update
 * converts the first touch into hover and release calls. OnMouseUp restores the interface and time
 * scale, then waits for LocalizationManager to report its speech bundle loaded. LoadFromSlot then
 * restores play mode and loads the slot.
 */
using UnityEngine;

public class GUI_LoadButton : MonoBehaviour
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

            // over is left true here so that OnMouseUp, which requires it, accepts the tap;
            // OnMouseExit clears it afterwards.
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
        // Sets over because OnMouseUp requires it. For the mouse, this message keeps over true
        // while the cursor is on the button.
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
        if (over && !Data.blockMenuInput && !Data.clickRecognized)
        {
            if (highlighting)
            {
                highlighting.Click();

                if (highlighting.clickSound)
                {
                    Data.MGS.interpreter.PlaySound(highlighting.clickSound);
                }
            }

            // Marks the press as handled so other handlers gated on Data.clickRecognized skip it.
            Data.clickRecognized = true;
            if (!(Data.MGS.fullScreen))
                Data.MGS.TooltipTopAlwaysVisible = true;
            CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main, false);
            Time.timeScale = 1;
            // The handler is attached before the load starts, so a load that completes during the
            // call still reaches LoadFromSlot.
            LocalizationManager.locaManager.OnAssetBundleLoaded += LoadFromSlot;
            LocalizationManager.UnblockAndLoadSpeechBundle();
        }

    }

    /// <summary>
    /// Runs when the speech bundle has loaded. The tooltip, menu and play flags are set before the
    /// load call.
    /// </summary>
    private void LoadFromSlot()
    {
        Data.MGS.showTooltip();

        Data.menu = false;
        Data.MGS.playMode = true;

        // Throws if the parent has no SaveSlotFunctions component.
        Data.MGS.LoadFromSlot(gameObject.transform.parent.gameObject.GetComponent<SaveSlotFunctions>().slot);
    }
}
