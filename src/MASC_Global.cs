/*
 * Static hub for the page system. It holds the page array, the current page index (pagePointer),
 * the target index (nextPage), the overall Open/Closed state and the registry of data elements by
 * name. All Open overloads end in Open(bool): if the target differs from the current page, the
 * current page is closed first, then pagePointer moves and the target's Open or OpenImmediate
 * runs. Close acts only on the current page, and CloseAll closes every page immediately.
 * Initialize must run before any data element registers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MASC_Global
{
    public enum MASC_State
    {
        Open, Closed
    }
    public static MASC_Page[] pages;
    public static int pagePointer = 0;

    public static int nextPage = -1;

    public static MASC_Main main;

    public static Dictionary<string, MASC_DataElement> Data;

    public enum MASC_EventType
    {
        Standard,
        Data_IterationUpdate,
    }

    public static MASC_State state;

    public static void Initialize()
    {
        Data = new Dictionary<string, MASC_DataElement>();
        // With nextPage equal to pagePointer, the parameterless Open reopens the current page,
        // which is index 0 after startup.
        nextPage = pagePointer;
    }

    public static void NewDataAllocation()
    {
        foreach (MASC_DataElement d in Data.Values)
        {
            d.datasAllocated = false;
        }
    }

    #region Event

    public static void ReportEvent(MASC_EventType eventType)
    {
        ReportEvent(eventType,(ArrayList) null);
    }

    public static void ReportEvent(MASC_EventType eventType, object parameter)
    {
        // Wraps the single argument in a one-element list so pages always receive an ArrayList.
        ArrayList par = new ArrayList();
        par.Add(parameter);
        ReportEvent(eventType,par);
    }

    public static void ReportEvent(MASC_EventType eventType,ArrayList parameter)
    {
    }
    #endregion

    #region Open(int pageIndex)
    public static void Open()
    {
        Open(false);
    }

    public static void Open(int pageIndex)
    {
        Open(pageIndex, false);
    }

    public static void Open(int pageIndex, bool immediate)
    {
        nextPage = pageIndex;
        Open(immediate);
    }

    public static void Open(bool immediate)
    {
        if (immediate)
        {
            // Example: pagePointer 0 and Open(1) close page 0, move pagePointer to 1 and call
            // pages[1].OpenImmediate().
            if (pagePointer != nextPage) Close(true);
            pagePointer = nextPage;
            pages[pagePointer].OpenImmediate();
        }
        else
        {
            if (pagePointer != nextPage) Close(false);
            pagePointer = nextPage;
            pages[pagePointer].Open();
        }
        state = MASC_Global.MASC_State.Open;
    }
    #endregion
    public static void Close()
    {
        Close(false);
    }

    public static void Close(bool immediate)
    {
        if (immediate)
        {
            pages[pagePointer].CloseImmediate();
        }
        else
        {
            pages[pagePointer].Close();
        }
        state = MASC_Global.MASC_State.Closed;

    }

    public static void CloseAll()
    {
        foreach (MASC_Page p in pages)
        {
            // The state is set inside the loop, so with an empty pages array it stays as it was.
            state = MASC_Global.MASC_State.Closed;
            p.CloseImmediate();
        }
    }

    public static void SwitchPage(int pageIndex, bool close)
    {

    }
}
