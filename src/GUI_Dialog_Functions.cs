/*
 * Maps a dialog option object to a numeric index taken from its name and, on click, hands that
 * index to the dialog system and leaves dialog state.
 */
using UnityEngine;

public class GUI_Dialog_Functions : MonoBehaviour
{
    public int sName;
    public GameObject go;
    public bool over;
    public bool touchBeganHere;
    public DialogSystem DS;
    public GUIText text;

    public void Start()
    {
        touchBeganHere = false;
        // A leading "!" is stripped, and a non-numeric name makes int.Parse throw.
        if (gameObject.name.Substring(0,1) == "!")
        {
            sName = int.Parse(gameObject.name.Substring(1));
        }
        else
            sName = int.Parse(gameObject.name);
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

    public void OnMouseExit()
    {
    }

    public void OnMouseUp()
    {
        Data.clickRecognized = true;
        DS.blockOptions = true;
        Data.MGS.startDlgTouchAction(sName);
        Data.MGS.inDialogState = false;

    }


    

}
