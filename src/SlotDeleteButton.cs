/*
 * Delete button shown on a save slot. Releasing it opens the SaveRequest dialog in delete mode for
 * the parent slot's number and shows the plane. Update hides the button again when mouse releases
 * land outside it.
 */
using UnityEngine;

public class SlotDeleteButton : MonoBehaviour
{
    public int slot;
    public GameObject requester;
    public GameObject plane;
    public bool clicked;

    public void Start()
    {
    }

    public void Update()
    {
        // A release outside the button first only arms clicked, in the second check below; the
        // next outside release finds it armed here, fades the parent slot back to SaveSlotNormal
        // and deactivates the button. Once deactivated, activeSelf is false, so the second check
        // does not re-arm it.
        if (Input.GetMouseButtonUp(0))
        {
            if (!(gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)))
            {
                if (gameObject.activeSelf) {
                    if (clicked) {
                        clicked = false;

                        gameObject.transform.parent.gameObject.GetComponent<Animation>().CrossFade("SaveSlotNormal");
                        gameObject.SetActive(false);
                    }
                    }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (!(gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)))
            {
                if (gameObject.activeSelf)
                {
                    clicked = true;
                }
            }
        }
    }

    public void OnMouseUp()
    {
        requester.SetActive(true);
        // The slot number comes from the parent's SaveSlotFunctions, not from this button's own
        // slot field.
        requester.GetComponent<SaveRequest>().Request(transform.parent.gameObject.GetComponent<SaveSlotFunctions>().slot, 2);
        plane.SetActive(true);
    }
}
