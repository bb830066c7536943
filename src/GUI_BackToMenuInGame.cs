/*
 * Handles the in-game back-to-menu button. A tap on its texture either opens the exit requester
 * or, when Data.noSaveSlots is set, autosaves and leaves for the main menu. Update turns the first
 * touch into enter, over, up and exit calls. OnMouseUp sets Data.blockMenuInput so further taps
 * are ignored. ToMainMenu clears the shared timer state, unblocks input and hands over to
 * MainGameScript.GoToMainMenu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * Button for Exit-Requester Panel (Back to main menu).
 */
public class GUI_BackToMenuInGame : MonoBehaviour {

    public int slotIndex;
    public string sName;
    public bool over;
    public bool touchBeganHere;
    public GameObject requester;
    public GameObject plane;
    public GameObject backButton;
    public GameObject optionButton;
    public GameObject savingMessage;
    public GUI_Button_Feedback highlighting;

    /**
     * Manage highlighting.
     */
    public void Start () {

        // The feedback component is optional; without it a tap gives no highlight or click sound.
        if (gameObject.GetComponent<GUI_Button_Feedback>())
        {
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }
	}

    /**
     * Check Touch events.
     */
    public void Update () {
	
		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];

			if (over == true) {
				OnMouseOver();

			}
		
			if (touch.phase == TouchPhase.Began && gameObject.GetComponent <GUITexture>().HitTest (touch.position)) {
				over = true;
				touchBeganHere = true;
				OnMouseEnter ();
			}

			// Only a release while over counts; sliding off clears over first, so releasing
			// outside does nothing.
			if (over == true && touch.phase == TouchPhase.Ended) {
				touchBeganHere = false;
				over = false;
				OnMouseUp ();
				OnMouseExit ();
			}

			if (over == true) {
				if (touch.phase == TouchPhase.Moved) {
					if (gameObject.GetComponent <GUITexture> ().HitTest (touch.position) == false) {
						over = false;
						touchBeganHere = false;
						OnMouseExit ();
						return;
					}
				}
			} else {
				if (touch.phase == TouchPhase.Moved) {
					if (gameObject.GetComponent <GUITexture> ().HitTest (touch.position) == true) {
						over = true;
						OnMouseOver ();
					}
				}
			}
			
		}  


	}

    /**
     * React to Mouse over
     */
    public void OnMouseOver (){

	}
    /**
     * React to Mouse enter
     */
    public void OnMouseEnter (){

	}
    /**
     * React to Mouse down
     */
    public void OnMouseDown (){

	}
    /**
     * React to Mouse exit
     */
    public void OnMouseExit (){

	}
    /**
     * Open Exit Requester
     */
    public void OnMouseUp (){
        if(Data.blockMenuInput ==false){
            if (highlighting)
            {
                highlighting.Click();

                if (highlighting.clickSound)
                {
                    Data.MGS.interpreter.PlaySound(highlighting.clickSound);
                }
            }

            // Set before either branch and cleared again by GUI_CancelBackToMenu or ToMainMenu;
            // until then the check above ignores repeat taps.
            Data.blockMenuInput = true;
            if (Data.noSaveSlots == true)
            {
                StartCoroutine("ToMenuAfterAutoSave");
            }else{
                requester.SetActive(true);
                plane.SetActive(true);
            }
        }

	}

    /**
     * Start saving, show message and Quit game (Autosave mode)
     */
    public IEnumerator ToMenuAfterAutoSave (){
        plane.SetActive(true);
        savingMessage.SetActive(true);
        // Waiting for the end of the frame lets the saving message be drawn before the save runs.
        yield return new WaitForEndOfFrame();
        Data.SaveAutoSave();
        // Restored before the wait because WaitForSeconds counts scaled time and would never
        // finish with a time scale of 0.
        Time.timeScale = 1;

        yield return new WaitForSeconds(1);
        savingMessage.SetActive(false);

        ToMainMenu();

     }

    /**
     * Backup Quit game without saving
     */
    public void ToMainMenu()
    {
        Data.clickRecognized = true;
        Data.blockMenuInput = false;
        Data.wantsToMenu = true;
        // Timer names and timers are cleared together and timersActive is turned off, so no timer
        // carries over into the menu.
        Data.timerName.Clear();
        Data.timer.Clear();
        Data.timersActive = false;
        plane.SetActive(false);
        requester.SetActive(false);
        GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
        Time.timeScale = 1.0F;
        MainGameScript MGS = Data.MGS.GetComponent<MainGameScript>();
        MGS.GoToMainMenu();
    }
}
