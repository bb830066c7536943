/*
 * Data element offering three system variables at indices 0 to 2. Update counts systemVariable2 up
 * each frame and wraps it to 0 at 500, reporting a Standard event on each wrap. A click increments
 * counter and reports it as the event parameter. ExecuteRoutine routine 0 shows the parameter as
 * text and routine 1 sets systemVariable3 from a bool. Move shifts obj along its local y axis.
 */
using System.Collections;
using UnityEngine;

public class VariableScript : MASC_DataElement
{
    public int systemVariable1 = 0;
    public int systemVariable2 = 0;
    public bool systemVariable3 = true;

    public GUIText textOutput;
    public GameObject obj;
    public int counter = 0;

    public override void SetData()
    {
        // The ints and bool are boxed as copies, so later changes show up only after
        // NewDataAllocation forces a rebuild.
        dataList = new ArrayList();
        dataList.Add(systemVariable1);
        dataList.Add(systemVariable2);
        dataList.Add(systemVariable3);
    }
    private void Update()
    {
        systemVariable2 += 1;
        // At one step per frame, the event fires every 500 frames, for example after frames 500,
        // 1000 and so on.
        if(systemVariable2 >= 500)
        {
            systemVariable2 = 0;
            MASC_Global.ReportEvent(MASC_Global.MASC_EventType.Standard);
        }
    }
    public override void ExecuteRoutine(int fktIndex, ArrayList parameter)
    {
        print("Execute 03");
        switch (fktIndex)
        {
            case 0:
                textOutput.text = parameter[0].ToString();
                break;
            case 1:
                print("Execute 04");
                // A parameter that is not a boxed bool leaves systemVariable3 unchanged.
                if(parameter[0].GetType() == typeof(bool))
                {
                    print("Execute 05");
                    systemVariable3 = (bool)parameter[0];
                    
                }
                break;
        }
    }

    public void Move(float y)
    {
        obj.transform.Translate(0f, y, 0f);
    }

    public void OnMouseUp()
    {
        counter += 1;
        MASC_Global.ReportEvent(MASC_Global.MASC_EventType.Standard, counter);
    }

}
