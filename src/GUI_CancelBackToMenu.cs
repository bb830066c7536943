/*
 * Closes the exit requester and its background plane opened by the in-game back-to-menu button,
 * lifting the Data.blockMenuInput lock that button set. It polls no touches itself, so it acts
 * only when OnMouseUp is called, with a click highlight and sound when a feedback component is
 * present.
 */
using UnityEngine;

/**
 * Requester for back to menu button.
 */
public class GUI_CancelBackToMenu : MonoBehaviour {

    public GameObject requester;
    public GameObject plane;
    public GameObject backButton;
    public GameObject optionButton;
    public GameObject menuButton;
    public GUI_Button_Feedback highlighting;

    /**
     * Manage highlighting.
     */
    public void Start () {
        if (gameObject.GetComponent<GUI_Button_Feedback>())
        {
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }
    }

    public void Update () {
	}
    /**
     *  close Exit-Requester Panel.
     */
    public void OnMouseUp (){

        if (highlighting){
            highlighting.Click();
            if (highlighting.clickSound){
                Data.MGS.interpreter.PlaySound(highlighting.clickSound);
            }
        }

        Data.clickRecognized = true;

        requester.SetActive(false);
        plane.SetActive(false);
        Data.blockMenuInput = false;
    }	
}
