/*
 * Base class for named data sources. Start registers the instance in MASC_Global.Data under
 * MASC_Name and replaces any earlier entry with the same name. GetData calls the subclass's
 * SetData to fill dataList on first use, then returns the entry at dataIndex.
 * MASC_Global.NewDataAllocation clears datasAllocated, so the next read rebuilds the list.
 */
using System.Collections;
using UnityEngine;

public class MASC_DataElement : MonoBehaviour
{


    public string MASC_Name;

    [HideInInspector]
    public ArrayList dataList;
    [HideInInspector]
    public int dataCount = 0;
    [HideInInspector]
    public bool countCalculated = false;
    [HideInInspector]
    public bool datasAllocated = false;

    // Use this for initialization
    public void Start()
    {
        dataList = new ArrayList();
        // MASC_Global.Initialize must already have created Data; MASC_Main does that in Awake,
        // which runs before Start.
        if (MASC_Global.Data.ContainsKey(MASC_Name))
        {
            MASC_Global.Data[MASC_Name] = this;
            print(MASC_Name + " vorhanden");
        }
        else
        {
            MASC_Global.Data.Add(MASC_Name, this);
            print(MASC_Name + " eingerichtet");
        }
    }

    public object GetData(int dataIndex)
    {
        if (datasAllocated == false)
        {
            SetData();
            datasAllocated = true;
        }
        // NewDataAllocation does not clear countCalculated, so dataCount keeps the length of the
        // first list built.
        if (countCalculated == false)
        {
            dataCount = dataList.Count;
            countCalculated = true;
        }
        return dataList[dataIndex];
    }

    public virtual void SetData()
    { 
    }

    public virtual void ExecuteRoutine(int fktIndex, ArrayList parameter)
    { 
    }

}
