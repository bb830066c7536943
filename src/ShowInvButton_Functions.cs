/*
 * Toggles the inventory on release: the close flag chooses whether the main game script hides or
 * shows it. Data.clickRecognized is set first, as the other menu buttons do.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ShowInvButton_Functions : MonoBehaviour {
    public string sName;
    public GameObject go;
    public bool over = false;
    public bool touchBeganHere = false;
    public MainGameScript mainGameScript;
    public bool close = false;
    public GUI_Button_Feedback feedback;

    // Use this for initialization
    public void Start () {
        // The feedback component is fetched without the presence check the other buttons use, so
        // it is null when the object has none.
        feedback = gameObject.GetComponent<GUI_Button_Feedback>();
    }

    // Update is called once per frame
    public void Update () {

    }

    public void OnMouseOver()
    {
    }

    public void OnMouseEnter()
    {
    }

    public void OnMouseDown()
    {
    }

    public void OnMouseExit()
    {
    }

    void OnMouseUp()
    {
        Data.clickRecognized = true;
        if (close)
        {
            Data.MGS.hideInventory();
        }
        else
            Data.MGS.showInventory();

    }
}
