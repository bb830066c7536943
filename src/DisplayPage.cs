/*
 * A sliding display page. Update runs the inherited scroll check, fetches data every
 * dataIteration+1 frames and slides the page between closePosition and openPosition. When data
 * arrives, DataLoaded copies inherited values into inherited text slots, and how many depends on
 * whether the page is Active or in the background. Open and Close set that page state, start the
 * slide and refresh the checkboxes. Events can shorten the fetch interval. Text field 0 and
 * checkbox 0 forward their input to routines 0 and 1 of the "Test" data entry.
 */
using System.Collections;
using UnityEngine;

public class DisplayPage : MASC_Page
{
    public int dataIteration = 120;
    private int counter = 0;
    private string stringToEdit = "Hello World";
   
    public float openTime = 1.0f;
    public float closeTime = 1.0f;
    public Vector3 closePosition;
    public Vector3 openPosition;

    public PageState state = PageState.Closed;
    public float moveTimer = -1.0f;

    public enum PageState
    {
        Closed,
        ToClose,
        Open,
        ToOpen
    }

    void Awake()
    {
      
    }

    void Update()
    {
        CheckScroll();

        counter++;
        if (counter > dataIteration)
        {
            counter = 0;
            GetData();
            MASC_Global.NewDataAllocation();
        }

        switch (state)
        {
            case PageState.ToClose:
                moveTimer += Time.deltaTime;
                if (moveTimer > closeTime)
                {
                    gameObject.transform.position = closePosition;
                    moveTimer = -1.0f;
                    state = PageState.Closed;
                }
                else
                {
                    // With closeTime 2.0 and moveTimer 0.5, the page sits 25% of the way from
                    // openPosition toward closePosition.
                    gameObject.transform.position = Vector3.Lerp(openPosition, closePosition, moveTimer / closeTime);
                }
                break;
            case PageState.ToOpen:
                moveTimer += Time.deltaTime;
                if (moveTimer > openTime)
                {
                    gameObject.transform.position = openPosition;
                    moveTimer = -1.0f;
                    state = PageState.Open;
                }
                else
                {
                    gameObject.transform.position = Vector3.Lerp(closePosition, openPosition, moveTimer / openTime);
                }
                break;
        }

    }

    // In diesen Routinen wird der Page mitteilt was er zu tun hat
    public override void DataLoaded()
    {
        // While open, text slots 0 to 2 mirror values 0 to 2; in the background only slot 1 keeps
        // updating, and in any other page state no text changes. Checkboxes are refreshed in every
        // case.
        if (pageStateSystem == MASC_PageState.Active)
        {
            texts[2].text = values[2].value.ToString();
            texts[0].text = values[0].value.ToString();
            texts[1].text = values[1].value.ToString();

        }
        else if (pageStateSystem == MASC_PageState.ActiveBackground)
        {
            texts[1].text = values[1].value.ToString();
        }
        UpdateCheckBoxes();
    }
    // In diesen Routinen wird der Page mitteilt was er zu tun hat
    public override void ReportEvent(MASC_Global.MASC_EventType type, ArrayList parameter)
    {
        if (type == MASC_Global.MASC_EventType.Data_IterationUpdate)
        {
            dataIteration = Mathf.RoundToInt(dataIteration / 2);
            // Besides halving the interval (120, 60, 30, 15, 7, 3, 1, 0), the first event
            // parameter is shown in text slot 3 when a list is supplied.
            if(parameter != null) texts[3].text = parameter[0].ToString(); 
        }
    }

    // In diesen Routinen wird Page mitgeteilt was er zu tun hat
    public override void Open()
    {
        // Opening again while opening or open keeps the running slide; opening during a close
        // restarts the slide from closePosition.
        if (state != PageState.ToOpen && state != PageState.Open)
        {
            moveTimer = 0.0f;
            state = PageState.ToOpen;
            pageStateSystem = MASC_PageState.Active;
        }
        // Checkboxes are refreshed even when the guard skips a repeated Open.
        UpdateCheckBoxes();
    }
    public override void OpenImmediate()
    {
        gameObject.transform.position = openPosition;
        state = PageState.Open;
        pageStateSystem = MASC_PageState.Active;
        UpdateCheckBoxes();
    }
    public override void Close()
    {
        if (state != PageState.ToClose && state != PageState.Closed)
        {
            moveTimer = 0.0f;
            state = PageState.ToClose;
            pageStateSystem = MASC_PageState.ActiveBackground;
        }
    }
    public override void CloseImmediate()
    {
        gameObject.transform.position = closePosition;
        state = PageState.Closed;
        pageStateSystem = MASC_PageState.ActiveBackground;
    }

    public override bool ExecuteTextField(int index, string text)
    {
        if (index == 0)
        {
            ArrayList para = new ArrayList();
            para.Add(text);
            MASC_Global.Data["Test"].ExecuteRoutine(0, para);
        }

        return false;
    }

    public override bool ExecuteButton(int index)
    {
        return false;
    }
    public override bool ExecuteCheckBox(int index)
    {
        if(index == 0)
        {
            print("Execute 02");
            ArrayList para = new ArrayList();
            para.Add(checkBoxes[index].box.state);
            // Only checkbox 0 is handled: its current box state is the single parameter passed to
            // routine 1 of the "Test" data entry.
            MASC_Global.Data["Test"].ExecuteRoutine(1, para);
        }

        return false;
    }

}
