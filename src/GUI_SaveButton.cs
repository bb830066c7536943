using UnityEngine;

/// <summary>
/// When clicked, opens the save requester for the parent's slot after closing the save-on-exit
/// requester and the slot chooser.
/// </summary>
public class GUI_SaveButton : MonoBehaviour
{
    public int slotIndex;
    public string sName; //name of the item/character
    public bool over;
    public bool touchBeganHere;
    public GameObject requester; //used for the SaveRequest mechanism, gets activated on MouseUp
    public GameObject saveLocationRequester; //used for the SaveOnExit Mechanism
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
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            if (over == true)
            {
                OnMouseOver();
            }

            if (touch.phase == TouchPhase.Began)
            {

                if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {

                    //The player pushes their finger into the touch button
                    over = true;
                    touchBeganHere = true;
                    OnMouseEnter();
                }
            }

            if (over == true && touch.phase == TouchPhase.Ended)
            {

                //The player lifts their finger from the touch button
                touchBeganHere = false;
                OnMouseUp();
                OnMouseExit();
            }

            if (over == true)
            {
                if (touch.phase == TouchPhase.Moved && !gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {
                    //The player has pushed their finger into the touch button, but moved it away without lifting it
                    over = false;
                    OnMouseExit();
                    return;
                }
            }
            else if (touch.phase == TouchPhase.Moved && gameObject.GetComponent<GUITexture>().HitTest(touch.position))
            {
                //The touch move into the button
                over = true;
                OnMouseOver();

            }
        }
    }


    /// <summary>
    /// With the mouse this sets over on every hover frame, which is what lets the over check in
    /// OnMouseUp pass.
    /// </summary>
    public void OnMouseOver()
    {
        over = true;
    }

    public void OnMouseEnter()
    {
        //mouse is over the GUI Element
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
        //Mouse recognizes a click onto the GUI Element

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
            // saveLocationRequester and requester must both be assigned. This only deactivates
            // saveLocationRequester and never activates it.
            if (saveLocationRequester.activeSelf)
            {
                saveLocationRequester.SetActive(false);
            }

            // Find skips inactive objects, so null just means the slot chooser is already hidden.
            GameObject chooseSaveSlotButton = GameObject.Find("Btn_ChooseSaveSlot");
            if (chooseSaveSlotButton != null)
            {
                chooseSaveSlotButton.SetActive(false);
            }

            requester.SetActive(true);
            // The parent object must carry SaveSlotFunctions. Its slot goes to SaveRequest.Request
            // together with the fixed argument 1.
            requester.GetComponent<SaveRequest>().Request(transform.parent.gameObject.GetComponent<SaveSlotFunctions>().slot, 1);
        }
    }
}
