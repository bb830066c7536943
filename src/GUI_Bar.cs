/*
 * Draws a volume level as a row of segments: for option 0 the music strength, and for option 1 the
 * sound strength, decides how many of the visualization objects stay active. Start draws the bar
 * once, and computePosition redraws it after the stored strength changes.
 */
using UnityEngine;

public class GUI_Bar : MonoBehaviour {

    public GameObject[] visualization;

    public Vector3 position;

    public int optionIndex;
    public float step;


    // Use this for initialization
    void Start() {
        position = gameObject.transform.localPosition;

        // Segments whose index is below the strength are shown and the rest are hidden; for
        // example, musicStrength 3 with five segments activates indices 0 to 2. Any other
        // optionIndex leaves every segment as it is.
        switch (optionIndex)
        {
            case 0:
                for (int i = 0; i < visualization.Length; i++)
                {
                    if (i < Data.musicStrength) 
                        visualization[i].SetActive(true);
                    else
                        visualization[i].SetActive(false);
                }
                break;
            case 1:
                for (int i = 0; i < visualization.Length; i++)
                {
                    if (i < Data.soundStrength)
                        visualization[i].SetActive(true);
                    else
                        visualization[i].SetActive(false);
                }
                break;
        }
    }

    // Update is called once per frame
    void Update() {
        
    }

    public void computePosition()
    {
        // Applies the same rule as Start so the bar matches Data after a change; option 0 also
        // logs the new music strength.
        switch (optionIndex)
        {
            case 0:
                print("LOAD MUSIC OPTIONS " + Data.musicStrength);  
                for (int i = 0; i < visualization.Length; i++)
                {
                    if (i < Data.musicStrength)
                        visualization[i].SetActive(true);
                    else
                        visualization[i].SetActive(false);
                }
                break;
            case 1:
                for (int i = 0; i < visualization.Length; i++)
                {
                    if (i < Data.soundStrength)
                        visualization[i].SetActive(true);
                    else
                        visualization[i].SetActive(false);
                }
                break;
        }
    }
}
