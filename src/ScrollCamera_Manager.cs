/*
 * Registers the manager in Data.scrollCamManager at start, then replaces the inspector defaults of
 * its scroll settings with values from the SCData settings asset. mouseScrollKey is not loaded,
 * and Update does nothing.
 */
using UnityEngine;

public class ScrollCamera_Manager : MonoBehaviour
{
    public float scrollAreaInPercent;
    public bool blackBands;

    ScrollCameraSettingsData scData;
    ScrollCamera scrollScript;

    public KeyCode mouseScrollKey;
    public float mouseScrollFactor = 1.0f;
    public float scrollSpeed = 0.055f;
    public float zoomSpeed = 0.025f;


    void Start()
    {
        Data.scrollCamManager = this;

        scData = (ScrollCameraSettingsData)Resources.Load("GamePrefs/SCData");

        scrollAreaInPercent = scData.scrollAreaInPercent;
        mouseScrollFactor = scData.mouseScrollFactor;
        scrollSpeed = scData.scrollSpeed;
        zoomSpeed = scData.zoomSpeed;
        blackBands = scData.blackBands;
    }

    void Update()
    {
    }
}
