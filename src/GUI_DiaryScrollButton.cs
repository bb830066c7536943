/*
 * Scrolls the diary in the MenuDiaryPanel on its parent object, forward or backward according to
 * Back. Update converts the first touch into hover and release calls. OnMouseUp calls Scroll once
 * per press unless another handler has already set Data.clickRecognized.
 */
using UnityEngine;

public class GUI_DiaryScrollButton : MonoBehaviour
{
    public string sName;
    public bool over;
    public bool touchBeganHere;
    public MenuDiaryPanel Diary;
    public bool Back;

    public void Start()
    {
        // The button must be a child of the diary panel, or Diary is null and Scroll throws.
        Diary = transform.parent.gameObject.GetComponent<MenuDiaryPanel>();
    }

    public void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            if (over) OnMouseOver();
            if (touch.phase == TouchPhase.Began)
            {
                if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {
                    over = true;
                    touchBeganHere = true;
                    OnMouseEnter();
                }
            }
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
                OnMouseUp();
                OnMouseExit();
            }
            if (over)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    if (!(gameObject.GetComponent<GUITexture>().HitTest(touch.position)))
                    {
                        over = false;
                        touchBeganHere = false;
                        OnMouseExit();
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
        // sName is not set in Start, so it must hold an integer set in the inspector. Otherwise
        // int.Parse throws on every hover frame.
        Data.MGS.setNewGuiMouseOver(int.Parse(sName));
    }

    public void OnMouseEnter()
    {
    }

    public void OnMouseDown()
    {
        // Clears both shared click flags when a mouse press begins, so this press can be
        // recognized in OnMouseUp.
        Data.clickRecognized = false;
        Data.clickRecognized02 = false;
    }

    public void OnMouseExit()
    {
    }

    public void OnMouseUp()
    {
        if(!(Data.clickRecognized))
        {
            Diary.Scroll(Back);
            Data.clickRecognized = true;
        }
    }
}
