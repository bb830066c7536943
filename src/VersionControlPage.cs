using System.Collections;
using UnityEngine;

public class VersionControlPage : MASC_Page02
{
    void Start()
    {

    }

    // In diesen Routinen wird der Page mitteilt was er zu tun hat
    public override void DataLoaded()
    {
        // The four values are written into the texts only while the page is open.
        if (pageStateSystem == MASC_PageState.Active)
        {
            texts[0].text = values[0].value.ToString();
            texts[1].text = values[1].value.ToString();
            texts[2].text = values[2].value.ToString();
            texts[3].text = values[3].value.ToString();
        }
    }
    // In diesen Routinen wird der Page mitteilt was er zu tun hat
    public override void ReportEvent(MASC_Global.MASC_EventType type, ArrayList parameter)
    {
        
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
                ArrayList para = new ArrayList();
                // Routine 2 of "Connect" is called with an empty parameter list.
                MASC_Global.Data["Connect"].ExecuteRoutine(2, para);
                break;
            case 1:
                print("Load Localization");
                break;
        }

        return false;
    }
}
