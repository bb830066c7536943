/*
 * Handles choosing to save before going to the main menu. After click feedback it frees menu
 * input, hides the confirmation requester and its plane, sets Data.wantsToMenu and opens the
 * save-location requester. That flag is what later makes SaveRequest.Save hide the load/save panel
 * and go to the main menu once a slot is written.
 */
using UnityEngine;
using UnityEngine.UI;

public class RequestSaveOnQuit : MonoBehaviour {
    public GameObject saveLocationRequester;
    public GameObject requester;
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

    public void OnMouseUp()  {
        if (highlighting)
        {
            highlighting.Click();

            if (highlighting.clickSound)
            {
                Data.MGS.interpreter.PlaySound(highlighting.clickSound);
            }
        }
        Data.clickRecognized = true;
        Data.blockMenuInput = false;
        requester.SetActive(false);
        plane.SetActive(false);
		Data.wantsToMenu = true;
        saveLocationRequester.SetActive(true);
    }
}
