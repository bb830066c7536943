/*
 * Handles an inventory slot whose object name is its numeric slot index. Releasing a touch on the
 * slot starts the touch inventory action, and dragging off a slot the touch began on starts a
 * drag. With a mouse, OnMouseOver reports hover each frame and turns left or right button releases
 * into mouse actions. A long left-button hold can become a drag that closes the inventory.
 */
using UnityEngine;

public class GUI_Inventar_Functions : MonoBehaviour
{
    /// <summary>
    /// -1 marks the hold timer as idle, and holdTime is the hold length in seconds before the drag
    /// starts.
    /// </summary>
    public float holdTimer = -1f;
    public float holdTime = 2f;
    public int sName;
    public GameObject go;
    public bool over;
    public bool touchBeganHere;
    public int k;
    public bool closeAfterHold;

    public void Start()
    {
        touchBeganHere = false;

        // A leading "!" is stripped, and a non-numeric name makes int.Parse throw.
        if (gameObject.name.Substring(0, 1) == "!")
        {
            sName = int.Parse(gameObject.name.Substring(1));
        }
        else
            sName = int.Parse(gameObject.name);
    }

    public void Update()
    {
        // Touches are ignored during dialogs or while input is blocked.
        if (Input.touchCount > 0 && !Data.MGS.inDialogState && !Data.MGS.blockInput)
        {
            Touch touch = Input.touches[0];

            if (over) OnMouseOver();

            if (touch.phase == TouchPhase.Began)
            {
                if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {
                    over = true;
                    touchBeganHere = true;
                }
            }

            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
                k++;
                Data.MGS.startInvTouchAction(sName);
            }

            if (over)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    if (!(gameObject.GetComponent<GUITexture>().HitTest(touch.position)))
                    {
                        over = false;
                        // Only a touch that started on this slot begins a drag when it leaves; a
                        // touch that merely passed over does not.
                        if (touchBeganHere)
                        {
                            Data.MGS.StartMouseDrag();
                            touchBeganHere = false;
                        }
                    }
                }
            }
            else
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                    {
                        over = true;
                        OnMouseOver();
                    }
                }
            }
        }
    }

    public void OnMouseOver()
    {
        if (!Data.MGS.inDialogState && !Data.MGS.blockInput)
        {
            // Runs for touches, or for the mouse when tablet touch control is off.
            if (Input.touchCount > 0 || !Data.MGS.TabletTouchControl)
            {
                Data.MGS.setNewGuiMouseOver(sName);

                if (Input.GetMouseButtonUp(0))
                {
                    holdTimer = -1f;
                    OnMouseLeftUp();
                }
                else if (Input.GetMouseButtonUp(1))
                {
                    OnMouseRightUp();
                }
                else if (closeAfterHold && Input.GetMouseButton(0) && Data.curIndexOnMouse == -1 && Data.MGS.inventory.largeInventory != null)
                {
                    if (holdTimer == -1)
                        holdTimer = holdTime;

                    // With holdTime 2 and 0.3 s frames, the timer reads 1.7, 1.4, … 0.2, then
                    // drops below zero on the seventh frame. That starts the drag, hides the
                    // inventory and resets the timer to idle.
                    if (holdTimer > 0)
                    {
                        holdTimer -= Time.deltaTime;
                        if (holdTimer < 0)
                        {
                            holdTimer = -1;
                            Data.MGS.StartMouseDrag();
                            Data.MGS.hideInventory();
                            over = false;
                        }
                    }
                }
            }
        }
    }

    public void OnMouseExit()
    {
        // Leaving the slot cancels any hold in progress.
        holdTimer = -1f;
        Data.MGS.ResetGUIMouseOver();
    }

    public void OnMouseLeftUp()
    {
        if (!Data.MGS.TabletTouchControl)
        {
            Data.MGS.startInvMouseAction(sName);
        }
    }

    public void OnMouseRightUp()
    {
        if (!Data.MGS.TabletTouchControl)
        {
            Data.MGS.startInvMouseAction(sName, true);
        }
    }

}
