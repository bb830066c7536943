/*
 * On release, gives the same click feedback as the other requester buttons. It then sets
 * Data.clickRecognized, which the other menu buttons also set when they handle a release, and logs
 * the positive answer.
 */
using UnityEngine;

public class RequestiCloudUploadButton : MonoBehaviour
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
        Data.clickRecognized = true;
        print("Requester - YES");
    }
}
