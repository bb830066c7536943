/*
 * Shows a volume level by sliding a mask left along x, in proportion to how far the music strength
 * (option 0) or sound strength (option 1) is below 5.
 */
using UnityEngine;

public class GUI_BarMask : MonoBehaviour {

    public Vector3 position;

    public int optionIndex;
    public float step;


    void Start()
    {
        // The starting local position is kept as the zero-offset point for computePosition.
        position = gameObject.transform.localPosition;

        switch (optionIndex)
        {
            case 0:
                // The offset is (5 - strength) * step; with step 0.1 and strength 3 the mask moves
                // 0.2 left, and at strength 5 it stays where it is.
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - (5-Data.musicStrength) * step,gameObject.transform.localPosition.y,gameObject.transform.localPosition.z);
                break;
            case 1:
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - (5 - Data.soundStrength) * step,gameObject.transform.localPosition.y,gameObject.transform.localPosition.z);
                break;
        }
    }

    private void Update()
    {

    }

    public void computePosition()
    {
        switch (optionIndex)
        {
            case 0:
                // Works from the saved position rather than the current one, so repeated calls set
                // the offset instead of adding to it.
                gameObject.transform.localPosition = new Vector3(position.x - (5 - Data.musicStrength) * step,gameObject.transform.localPosition.y,gameObject.transform.localPosition.z);
                break;
            case 1:
                gameObject.transform.localPosition = new Vector3(position.x - (5 - Data.soundStrength) * step,gameObject.transform.localPosition.y,gameObject.transform.localPosition.z);
                break;
        } 
    }
}
