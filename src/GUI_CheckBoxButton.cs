/*
 * Toggles one options-menu checkbox and applies the matching setting by optionIndex: 0 shadows, 1
 * subtitles, 2 the sleep flag, 3 game help and 4 anti-aliasing. Update follows the first touch and
 * calls OnMouseUp only for a touch that began on the texture. OnMouseUp flips the check symbol and
 * writes the value to Data. For shadows and anti-aliasing it also writes to QualitySettings. Set
 * shows a stored value without applying it.
 */
using UnityEngine;
/**
 * Script with setting option for checkbox from the options menu.
 */
public class GUI_CheckBoxButton : MonoBehaviour {

    public int optionIndex;
    public bool over;
    public bool touchBeganHere;
    public bool check;
    public GameObject checkSymbol;
    public AudioClip clickSound;

    /**
     * Hides check symbol
     */
    public void Start()
    {
        // Always starts unchecked, whatever the current settings are.
        check = false;
        if (checkSymbol)
        {
            checkSymbol.SetActive(false);
        }


    }

    /**
     * Manage Touch events
     */
    public void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            if (touch.phase == TouchPhase.Began && gameObject.GetComponent<GUITexture>().HitTest(touch.position))
            {
                over = true;
                touchBeganHere = true;
            }

            if (over == true && touch.phase == TouchPhase.Ended)
            {
                // A touch that merely slid onto the texture does not toggle; only one that began
                // here does.
                if (touchBeganHere == true)
                {
                    touchBeganHere = false;
                    over = false;
                    OnMouseUp();
                }
                
            }

            if (over == true)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    if (gameObject.GetComponent<GUITexture>().HitTest(touch.position) == false)
                    {
                        // Only over is cleared, so a touch that began here, left and came back
                        // still toggles on release.
                        over = false;
                        return;
                    }
                }
            }
            else
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    if (gameObject.GetComponent<GUITexture>().HitTest(touch.position) == true)
                    {
                        over = true;
                    }
                }
            }
        }  
    }

    /**
     * Manage checkbox
     */
    public void OnMouseUp()
    {

          print ("Test01");
          print (gameObject.name);

        // Taps are ignored while menu input is blocked or another button has already claimed this
        // touch.
        if (Data.blockMenuInput == false && Data.clickRecognized == false && checkSymbol != null)
        {
            print ("Test02");

            if (check == true)
            {
                print ("Test03");
                check = false;
                checkSymbol.SetActive(false);

                switch (optionIndex){
                    case 0: // Shadow
                        Data.shadow = false;
                        // A shadow distance of 0 turns shadows off; switching them on restores the
                        // distance held by MainGameScript.
                        QualitySettings.shadowDistance = 0f;
                        break;
                    case 1:
                        Data.subtitles = false;
                        break;
                    case 2:
                        Data.activateSleep = false;
                        break;
                    case 3:
                        Data.gameHelp = false;
                        break;
                    case 4:
                        // Anti-aliasing uses 0 for off and 2 samples for on, and Data.antialiasing
                        // records the choice.
                        QualitySettings.antiAliasing = 0;
                        Data.antialiasing = false;
                        break;
                    // Indexes outside 0 to 4 still flip the symbol but change no setting.
                    default:
                        break;

                }
            }
            else
            {
                print ("Test03 - 2 - ");
                check = true;
                checkSymbol.SetActive(true);

                switch (optionIndex){
                    case 0: // Shadow
                        Data.shadow = true;
                        QualitySettings.shadowDistance = Data.MGS.shadowDistance;
                        break;
                    case 1:
                        Data.subtitles = true;
                        break;
                    case 2:
                        Data.activateSleep = true;
                        break;
                    case 3:
                        Data.gameHelp = true;
                        break;
                    case 4:
                        QualitySettings.antiAliasing = 2;
                        Data.antialiasing = true;
                        break;
                    default:
                        break;
                }
            }

            if (clickSound != null)
            {
                Data.MGS.interpreter.PlaySound(clickSound);
            }



        }
    }

    /// <summary>
    /// Only check and the symbol change; unlike a tap, no Data field or quality setting is written.
    /// </summary>
    public void Set (bool val){
        if (val == true)
        {
            check = true;
            checkSymbol.SetActive(true);

        }else{
            check = false;
            checkSymbol.SetActive(false);
        }
    }

}
