/*
 * A check box drawn by activating or deactivating checkObj's GameObject. A click flips state and
 * passes boxIndex to the page's ExecuteCheckBox without redrawing; Set, Switch and
 * UpdateRepresentation bring the tick in line with state.
 */
using UnityEngine;

public class GUI_CheckBox : MonoBehaviour
{
    public bool state = false;
    public MASC_Page page;
    public int boxIndex;
    public GUITexture checkObj;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseUp()
    {
        print("Execute 01");

        // The visible tick changes only once the page calls Set, Switch or UpdateRepresentation.
        state = !state;
        page.ExecuteCheckBox(boxIndex);
    }

    public void Set(bool value)
    {
        state = value;
        UpdateRepresentation();
    }

    public void Switch()
    {
        state = !state;
        UpdateRepresentation();
    }

    public void UpdateRepresentation()
    {
        if (state == true)
        {
            checkObj.gameObject.SetActive(true);
        }
        else
        {
            checkObj.gameObject.SetActive(false);
        }
    }

}
