using System.Collections;
using UnityEngine;

public class DebuggingPage : MASC_Page02
{

    void Start()
    {

    }

    // In diesen Routinen wird der Page mitteilt was er zu tun hat
    public override void DataLoaded()
    {
        // Checkbox states are refreshed each time new data arrives.
        UpdateCheckBoxes();
    }

    // In diesen Routinen wird der Page mitteilt was er zu tun hat
    public override void ReportEvent(MASC_Global.MASC_EventType type, ArrayList parameter)
    {
        
    }

    public override bool ExecuteTextField(int index, string text)
    {
        return false;
    }
    public override bool ExecuteCheckBox(int index)
    {
        print("ExecuteChackBoxInPage");
        ArrayList para = new ArrayList();
        switch (index)
        {
            case 0:
                print("Box01");
                // The box state is read before UpdateCheckBoxes runs further down, so the value
                // passed on is the one the user just set.
                para.Add(checkBoxes[index].box.state);
                MASC_Global.Data["Connect"].ExecuteRoutine(0, para);
                break;
            case 1:
                print("Box02");
                para.Add(checkBoxes[index].box.state);
                MASC_Global.Data["DebugingScript"].ExecuteRoutine(1, para);
                break;
        }
        // The boxes are refreshed from the data after the routine has run, then redrawn.
        UpdateCheckBoxes();
        UpdateCheckBoxRepresentation();
        return false;
    }
}
