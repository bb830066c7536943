/*
 * Base page that subclasses extend by overriding Open/Close and the Execute hooks. Initialize
 * links its text fields, buttons and check boxes back to this page, and only text fields get their
 * index. GetData reads each DataValue from the named element in MASC_Global.Data and then calls
 * DataLoaded. UpdateCheckBoxes copies bool values into the boxes that represent them. CheckScroll
 * treats two mouse releases within tapTime seconds as a double tap, which advances to the next
 * page or, on the last page, closes it and rewinds to page 0.
 */
using System.Collections;
using UnityEngine;

public class MASC_Page : MonoBehaviour
{
    public enum MASC_PageState
    {
        Active, ActiveBackground, InActive
    }

    /// <summary>
    /// -1 means no first tap is pending; a positive value is the seconds left to complete a double
    /// tap.
    /// </summary>
    public float tapCounter = -1f;
    public float tapTime = 1f;

    public DataValue[] values;
    public int valueCount;

    public MASC_PageState pageStateSystem;

    public GUI_TextField[] textFields;
    public GUI_Button[] buttons;
    public CheckBox[] checkBoxes;
    public GUIText[] texts;



    // Use this for initialization
    public void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        valueCount = values.Length;
        for (int i = 0; i < textFields.Length; i++)
        {
            textFields[i].page = this;
            textFields[i].fieldIndex = i;
        }

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].page = this;
        }

        for (int i = 0; i < checkBoxes.Length; i++)
        {
            // Boxes get their page here but not boxIndex, which must be set on each box.
            checkBoxes[i].box.page = this;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CheckScroll()
    {
        if (tapCounter > 0f)
        {
            // Once the countdown drops below zero it snaps back to -1, so a late second tap starts
            // a new double tap instead.
            tapCounter -= Time.deltaTime;
            if (tapCounter < 0f)
            {
                tapCounter = -1f;
            }
        }

        if (pageStateSystem == MASC_PageState.Active && Input.GetMouseButtonUp(0))
        {
            if (tapCounter == -1f)
            {
                tapCounter = tapTime;
            }
            else
            {
                tapCounter = -1f;
                // Example: with three pages, pagePointer 0 leads to Open(1), while pagePointer 2
                // closes page 2 and rewinds.
                if (MASC_Global.pagePointer != MASC_Global.pages.Length - 1)
                {
                    MASC_Global.Open(MASC_Global.pagePointer + 1);
                }
                else
                {
                    MASC_Global.Close(false);
                    // The reset comes after Close so that Close acts on the last page; the next
                    // parameterless Open then shows page 0.
                    MASC_Global.pagePointer = 0;
                    MASC_Global.nextPage = 0;
                }
            }
        }
    }

    public void GetData()
    {
        // Every elementName must already be registered, or the dictionary lookup throws.
        for (int i = 0; i < values.Length; i++)
        {
            //Sets object in array to new object from global datalist
            values[i].GetData();
        }
        DataLoaded();
    }

    public virtual void DataLoaded()
    { 
    }

    public void UpdateCheckBoxes()
    {
        if (checkBoxes.Length != 0)
        {
            for (int i = 0; i < checkBoxes.Length; i++)
            {
                // representedValue indexes into values, not into checkBoxes, and GetData must have
                // filled value first. Values that are not bools leave their box untouched.
                if (values[checkBoxes[i].representedValue].value.GetType() == typeof(bool))
                {
                    checkBoxes[i].box.Set((bool)values[checkBoxes[i].representedValue].value);
                }
            }
        }
    }

    public void UpdateCheckBoxRepresentation()
    {
        if (checkBoxes.Length != 0)
        {
            for (int i = 0; i < checkBoxes.Length; i++)
            {
                checkBoxes[i].box.UpdateRepresentation();
            }
        }
    }

    public virtual void ReportEvent(MASC_Global.MASC_EventType type, ArrayList parameter)
    {
    }

    public virtual void Open()
    {

    }

    public virtual void OpenImmediate()
    {

    }

    public virtual void Close()
    {
    }

    public virtual void CloseImmediate()
    {
    }

    public virtual bool ExecuteTextField(int index, string text)
    {
        return false;
    }

    public virtual bool ExecuteButton(int index)
    {
        return false;
    }

    public virtual bool ExecuteCheckBox(int index)
    {
        return false;
    }



    [System.Serializable]
    public class DataValue
    {
        public string elementName;
        public int dataIndex;
        public object value;

        /// <summary>
        /// Goes through the element's own GetData, so the first read triggers that element's
        /// SetData.
        /// </summary>
        public void GetData()
        {
            //Read and sets Datas value based on Values elementName 
            value = MASC_Global.Data[elementName].GetData(dataIndex);
        }
    }

    [System.Serializable]
    public class CheckBox
    {
        /// <summary>
        /// Pairs a box with the index of the DataValue it shows.
        /// </summary>
        public GUI_CheckBox box;
        public int representedValue;
    }
}
