/*
 * Exposes two debug flags as a data element: SetData snapshots editorMode and skipWalking at
 * indices 0 and 1, and ExecuteRoutine writes a bool parameter back into the flag with that index
 * and mirrors it into CData.
 */
using System.Collections;
using UnityEngine;

public class DebugingScript : MASC_DataElement
{
    public bool editorMode = false;
    public bool skipWalking = false;

    public override void SetData()
    {
        dataList = new ArrayList();
        dataList.Add(editorMode);
        dataList.Add(skipWalking);
    }

    public override void ExecuteRoutine(int fktIndex, ArrayList parameter)
    {
        print("ExecuteRoutine");
        switch (fktIndex)
        {
            case 0:
                print("BoxR01");
                // A parameter that is not a boxed bool is ignored and leaves both the flag and
                // CData unchanged.
                if (parameter[0].GetType() == typeof(bool))
                {
                    editorMode = (bool)parameter[0];
                    CData.editorMode = editorMode;
                }
                break;
            case 1:
                print("BoxR02");
                if (parameter[0].GetType() == typeof(bool))
                {
                    skipWalking = (bool)parameter[0];
                    CData.skipRunning = skipWalking;
                }
                break;
        }
    }

    private void Update()
    {
        
    }
}
