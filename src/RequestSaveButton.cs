/*
 * Confirms an overwrite save. Unity runs an OnMouseUp that returns IEnumerator as a coroutine,
 * which lets the code show the saving message, move the requester off screen and then yield before
 * the blocking SaveRequest.Save runs. Afterwards it clears the menu flag, shows the tooltip,
 * restores time scale and hides the message again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RequestSaveButton : MonoBehaviour {
    public GameObject requester;
    public GameObject savingMessage;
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

    public IEnumerator OnMouseUp()
    {
        print("Overwrite - MouseUp");
        if (highlighting)
        {
            highlighting.Click();

            if (highlighting.clickSound)
            {
                Data.MGS.interpreter.PlaySound(highlighting.clickSound);
            }
        }

        print("Overwrite - Setze Label und verstecke Requester");
        savingMessage.SetActive(true);
        requester.GetComponent<SaveRequest>().Hide();

        print("Overwrite - Warten");
        // Only the yield matters here, not the tiny duration: the coroutine resumes on a later
        // frame, so the saving message is drawn before Save starts.
        yield return new WaitForSeconds(0.00000000001f);
        print("Overwrite - Warten abgeschlossen");

        Data.clickRecognized = true;
        Data.menu = false;
		if (!Data.MGS.fullScreen)
		{
			Data.MGS.TooltipTopAlwaysVisible = true;
		}
        Data.MGS.showTooltip();

        print("Overwrite - Speichern!");
        requester.GetComponent<SaveRequest>().Save();
        print("Overwrite - Speichern abgeschlossen");

        Time.timeScale = 1;
        savingMessage.SetActive(false);
    }
}
