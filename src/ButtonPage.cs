/*
 * Drives a sliding UI page. Each frame Update runs the inherited scroll check, periodically
 * fetches data, and advances an open/close state machine that moves the page between closePosition
 * and openPosition. Open and Close only start a slide, which Update then carries out over openTime
 * or closeTime seconds, while the Immediate variants jump straight to the end. Opening marks the
 * page Active for the page system and closing marks it ActiveBackground.
 */
using System.Collections;
using UnityEngine;

public class ButtonPage : MASC_Page
{
    /// <summary>
    /// Frames between data fetches; because the test is counter &gt; dataIteration, the default of
    /// 120 fetches on every 121st frame.
    /// </summary>
    public int dataIteration = 120;
    private int counter = 0;
    private string stringToEdit = "Hello World";
    public GUIText[] texts;

    public float openTime = 1.0f;
    public float closeTime = 1.0f;
    public Vector3 closePosition;
    public Vector3 openPosition;

    public PageState state = PageState.Closed;
    /// <summary>
    /// Seconds elapsed in the current slide; -1 marks that no slide is running, and Open or Close
    /// reset it to 0 when one starts.
    /// </summary>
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
                    // The fraction of closeTime elapsed picks the point on the path, e.g.
                    // closeTime 1.0 and moveTimer 0.25 put the page a quarter of the way from
                    // openPosition to closePosition.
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

    }

    // In diesen Routinen wird Page mitgeteilt was er zu tun hat
    public override void Open()
    {
        // A repeated Open while already opening or open is ignored so the running slide is not
        // restarted; opening during a close starts a fresh slide from closePosition.
        if (state != PageState.ToOpen && state != PageState.Open)
        {
            moveTimer = 0.0f;
            state = PageState.ToOpen;
            pageStateSystem = MASC_PageState.Active;
        }
    }
    /// <summary>
    /// Snaps without a slide and leaves moveTimer as it is, because Update only reads the timer in
    /// the ToOpen and ToClose states.
    /// </summary>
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
        return false;
    }

    public override bool ExecuteButton(int index)
    {
        switch (index)
        {
            case 0:
                print("Nummer1");
                break;
            case 1:
                print("Nummer2");
                break;
        }

        // Every index, including 0 and 1, returns false.
        return false;
    }


}
