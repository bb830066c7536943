/*
 * A sliding console page. Update runs the inherited scroll check, fetches data every
 * dataIteration+1 frames and moves the page between closePosition and openPosition while state is
 * ToOpen or ToClose. Open and Close start those slides and set pageStateSystem to Active or
 * ActiveBackground, while the Immediate versions snap straight to the end. A Data_IterationUpdate
 * event shortens the fetch interval, and submitting text field 0 forwards the text to routine 0 of
 * the "Test" entry in MASC_Global.Data.
 */
using System.Collections;
using UnityEngine;

public class ConsolePage : MASC_Page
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
        // A smaller dataIteration takes effect at once: if counter is already above the new value,
        // the next frame fetches, and at 0 a fetch runs every frame.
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
                // Once more than closeTime has passed, the page is put exactly on closePosition,
                // because the last interpolated step can stop short of it.
                if (moveTimer > closeTime)
                {
                    gameObject.transform.position = closePosition;
                    moveTimer = -1.0f;
                    state = PageState.Closed;
                }
                else
                {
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
    }
    // In diesen Routinen wird der Page mitteilt was er zu tun hat
    public override void ReportEvent(MASC_Global.MASC_EventType type, ArrayList parameter)
    {
        if (type == MASC_Global.MASC_EventType.Data_IterationUpdate)
        {
            // Integer division happens before rounding, so each event halves and truncates: 120
            // becomes 60, 30, 15, 7, 3, 1 and then stays at 0.
            dataIteration = Mathf.RoundToInt(dataIteration / 2);
        }
    }

    // In diesen Routinen wird Page mitgeteilt was er zu tun hat
    public override void Open()
    {
        if (state != PageState.ToOpen && state != PageState.Open)
        {
            moveTimer = 0.0f;
            state = PageState.ToOpen;
            pageStateSystem = MASC_PageState.Active;
        }
    }
    public override void OpenImmediate()
    {
        gameObject.transform.position = openPosition;
        state = PageState.Open;
        pageStateSystem = MASC_PageState.Active;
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
            // The text is the single element of the parameter list; other indices do nothing, and
            // false is returned either way.
            MASC_Global.Data["Test"].ExecuteRoutine(0, para);
        }

        return false;
    }

    public override bool ExecuteButton(int index)
    {
        return false;
    }


}
