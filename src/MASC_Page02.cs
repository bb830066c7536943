/*
 * A Unity page that refreshes its values on a frame count, slides between closePosition and
 * openPosition over a set time, and steps through the global page list on a double tap. Start
 * links every text field, button and check box back to this page. Update polls data and then moves
 * the page according to the state that Open or Close set. Open and Close begin a timed slide,
 * while the Immediate versions jump straight to the end position. CheckScroll counts its tap
 * window down by frame time, so it only measures time correctly if it runs every frame.
 */
using UnityEngine;

public class MASC_Page02 : MASC_Page
{
    public int dataIteration=120;
    
    public float openTime=1f;
    public float closeTime=1f;

    /// <summary>
    /// A value of -1 means no slide is running. Open and Close set it to 0, and Update adds frame
    /// time until the slide ends.
    /// </summary>
    public float moveTimer=-1f;
    
    private int counter;
    
    public Vector3 closePosition;
    public Vector3 openPosition;
    
    public enum PageState
    {
        Closed=0,
        ToClose=1,
        Open=2,
        ToOpen=3
    }

    public PageState state=PageState.Closed;

    public void Start()
    {
        Initialize();
    }

    private void Initialize()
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
            checkBoxes[i].box.page = this;
        }
    }
    
    void Update()
    {
        counter++;
        // With dataIteration at 120, data is fetched on the 121st frame and the counter then
        // restarts at 0, so a fetch happens once every 121 frames.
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
                    moveTimer = -1f;
                    state = PageState.Closed;
                }
                else
                {
                    // The fraction of closeTime that has passed picks the point along the path.
                    // For example, 0.25 s into a 1 s close places the page a quarter of the way
                    // from openPosition.
                    gameObject.transform.position=Vector3.Lerp(openPosition,closePosition,moveTimer/closeTime);                    
                }

                break;
            
            case PageState.ToOpen:
                moveTimer += Time.deltaTime;

                if (moveTimer > openTime)
                {
                    gameObject.transform.position = openPosition;
                    moveTimer = -1f;
                    state = PageState.Open;
                }
                else
                {
                    gameObject.transform.position=Vector3.Lerp(closePosition,openPosition,moveTimer/openTime);                    
                }

                break;
        }
    }

    public void CheckScroll()
    {
        if (tapCounter > 0)
        {
            tapCounter -= Time.deltaTime;
            
            // Forcing the value to exactly -1 lets the == -1 test below recognise that no first
            // tap is pending.
            if(tapCounter<0)
                tapCounter=-1;
        }
        
        if (pageStateSystem == MASC_Page.MASC_PageState.Active)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // The first release opens a window of tapTime. A second release inside that window
                // counts as a double tap.
                if (tapCounter == -1)
                {
                    tapCounter = tapTime;
                }
                else
                {
                    tapCounter = -1;
                    
                    // On the last page, a double tap closes the pages and resets both pointers to
                    // 0 instead of moving forward.
                    if (MASC_Global.pagePointer != MASC_Global.pages.Length - 1)
                    {
                        MASC_Global.Open(MASC_Global.pagePointer + 1);
                    }
                    else
                    {
                        MASC_Global.Close(false);
                        MASC_Global.pagePointer = 0;
                        MASC_Global.nextPage = 0;
                    }
                }
            }
        }
    }

    public void GetData()
    {
        for (int i = 0; i < values.Length; i++)
        {
            values[i].GetData();
        }

        DataLoaded();
    }

    public virtual void DataLoaded()
    {
        
    }

    public void UpdateCheckBoxes()
    {
        if (checkBoxes.Length > 0)
        {
            for (int i = 0; i < checkBoxes.Length; i++)
            {
                // Only bool values are pushed to boxes; representedValue indexes into values.
                if (values[checkBoxes[i].representedValue].value.GetType() == typeof(bool))
                {
                    checkBoxes[i].box.Set((bool) values[checkBoxes[i].representedValue].value);
                }
            }
        }
    }
    
    public void UpdateCheckBoxRepresentation()
    {
        if (checkBoxes.Length > 0)
        {
            for (int i = 0; i < checkBoxes.Length; i++)
            {
                checkBoxes[i].box.UpdateRepresentation();
            }
        }
    }
    
    public virtual void ReportEvent(MASC_Global.MASC_EventType type, System.Collections.ArrayList parameter)
    {
        
    }

    public override void Open()
    {
        // The guard keeps repeated calls from restarting the timer. The slide always starts from
        // closePosition, even if a close was still running.
        if (state != PageState.ToOpen && state != PageState.Open)
        {
            moveTimer = 0f;
            state = PageState.ToOpen;
            pageStateSystem = MASC_Page.MASC_PageState.Active;
        }
    }

    /// <summary>
    /// Unlike Open, this leaves moveTimer untouched.
    /// </summary>
    public override void OpenImmediate()
    {
		gameObject.transform.position=openPosition;
        state=PageState.Open;
        pageStateSystem = MASC_Page.MASC_PageState.Active;
    }
    
    public override void Close()
    {
        if (state != PageState.ToClose && state!=PageState.Closed)
        {
            moveTimer = 0f;
            state = PageState.ToClose;
            // While ActiveBackground, the page ignores taps in CheckScroll.
            pageStateSystem = MASC_Page.MASC_PageState.ActiveBackground;
        }
    }

    public override void CloseImmediate()
    {
        gameObject.transform.position=closePosition;
        state=PageState.Closed;
        pageStateSystem = MASC_Page.MASC_PageState.ActiveBackground;
    }
}
