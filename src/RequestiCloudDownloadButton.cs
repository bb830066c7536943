/*
 * On release, resets the sibling GUI_Button_Feedback image and plays its click sound when one is
 * set; nothing else changes, so the requester and the plane stay as they are.
 */
using UnityEngine;

public class RequestiCloudDownloadButton : MonoBehaviour
{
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
