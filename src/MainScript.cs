/*
 * Polls input every frame to open and close the page system. Key 0 or the action flag toggles
 * between Open() and Close(), and keys 1 and 2 open pages 0 and 1. Off Android, keypad Enter
 * toggles the same way and keypad 1 to 3 open pages 0 to 2. On Android, a three-finger drag of
 * more than 30 pixels right from where it started opens page 0 while closed, and a drag of more
 * than 30 pixels left closes while open.
 */
using UnityEngine;

public class MainScript : MonoBehaviour
{
    public bool action;
    public Vector3 touch1;
    public Vector3 touch2;
    public int pageToOpen;
    public int tapCount;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Alpha0) || action)
        {
            // Clearing action here means the keypad check below sees it as false in the same
            // frame, so one set of action yields a single toggle.
            action = false;
            if (MASC_Global.state == MASC_Global.MASC_State.Closed)
            {
                MASC_Global.Open();
            }
            else
            {
                MASC_Global.Close();
            }
        }
        else if (Input.GetKeyUp(KeyCode.Alpha1))
        {
            MASC_Global.Open(0);
        }
        else if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            MASC_Global.Open(1);
        }

        //Tastatur Funktionen
        if (Application.platform != RuntimePlatform.Android)
        {
            if (Input.GetKeyUp(KeyCode.KeypadEnter) || action)
            {
                action = false;
                if (MASC_Global.state == MASC_Global.MASC_State.Closed)
                {
                    MASC_Global.Open();
                }
                else
                {
                    MASC_Global.Close();
                }
            }
            else if (Input.GetKeyUp(KeyCode.Keypad1)) MASC_Global.Open(0);
            else if (Input.GetKeyUp(KeyCode.Keypad2)) MASC_Global.Open(1);
            else if (Input.GetKeyUp(KeyCode.Keypad3)) MASC_Global.Open(2);
        }
        else
        {//Touch Funktionen
            int fingers = Input.touchCount;
            if(fingers == 3)
            {
                // A zero touch1 means no start position is recorded, so the first frame with three
                // fingers stores it; any other finger count clears it.
                if(touch1 == Vector3.zero)
                {
                    touch1 = Input.touches[0].position;
                    touch2 = Input.touches[1].position;
                }
                else
                {
                    // Example: if the start x is 100, the gesture opens page 0 once finger 0
                    // passes x 130 and closes once it drops below x 70.
                    if(MASC_Global.state == MASC_Global.MASC_State.Closed && Input.touches[0].position.x > touch1.x + 30f)
                    {
                        MASC_Global.Open(0);
                    }
                    else if(MASC_Global.state == MASC_Global.MASC_State.Open && Input.touches[0].position.x < touch1.x - 30f)
                    {
                        MASC_Global.Close();
                    }
                }
            }
            else
            {
                touch1 = Vector3.zero;
                touch2 = Vector3.zero;
            }
        }
    }
}
