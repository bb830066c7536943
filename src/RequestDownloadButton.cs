/*
 * On release, resets the sibling GUI_Button_Feedback image and plays its click sound through the
 * game's interpreter, but only when both the feedback component and a sound are present.
 */
using UnityEngine;

public class RequestDownloadButton : MonoBehaviour {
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

    public void OnMouseUp()
    {
        if (highlighting)
        {
            highlighting.Click();

            if (highlighting.clickSound)
            {
                Data.MGS.interpreter.PlaySound(highlighting.clickSound);
            }
        }
    }
}
