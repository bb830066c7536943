/*
 * Toggles one settings checkbox from touch input, choosing the setting by optionIndex. Index 0
 * switches anti-aliasing between 2 samples and 0, index 3 switches Data.subtitles, and indexes 1
 * and 2 only flip the check symbol. Start reads the current setting, Update tracks whether the
 * first touch is over the texture, and OnMouseUp flips both the symbol and the setting.
 */
using UnityEngine;
/**
 * Script for menu option button
 */
public class GUI_Aliasing : MonoBehaviour {

    public int optionIndex;
    public bool over;
    public bool touchBeganHere;
    public bool check;
    public GameObject checkSymbol;

    /**
     * Show the shade icon as the option stands
     */
    public void Start()
    {
        // Any other index starts unchecked, so options 1 and 2 always begin off.
        check = (optionIndex == 0 && QualitySettings.antiAliasing > 0) || (optionIndex == 3 && Data.subtitles);
        checkSymbol.SetActive(check);

    }

    /**
     * Check Touch events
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

            // A release counts only while over is still set; a finger that slid off has cleared
            // it, so lifting outside does nothing.
            if (over == true && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
                OnMouseUp();
            }

            if (over == true)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    if (gameObject.GetComponent<GUITexture>().HitTest(touch.position) == false)
                    {
                        over = false;
                        return;
                    }
                }
            }
            else
            {
                // A touch that began elsewhere and slides onto the texture also sets over, so
                // lifting there toggles too.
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
     * React to Touch Lifted.
     */
    public void OnMouseUp()
    {
        if (check ==true)
        {
            check = false;
            checkSymbol.SetActive(false);

            switch (optionIndex){
                case 0: // Aliasing
                    QualitySettings.antiAliasing = 0;
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    Data.subtitles = false;
                    break;

            }

            // Without this return the code below would switch the option straight back on.
            return;
        }
        // An unchecked box is turned on by the tap.
        check = true;
        checkSymbol.SetActive(true);

        switch (optionIndex){
            case 0: // Aliasing
                QualitySettings.antiAliasing = 2;
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                Data.subtitles = true;
                break;

        }

    }
}
