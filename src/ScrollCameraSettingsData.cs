using UnityEngine;

/// <summary>
/// Settings of scrollable scenes, loaded from Resources "GamePrefs/SCData" by ScrollCamera_Manager.
/// </summary>
public class ScrollCameraSettingsData : ScriptableObject
{
    public float scrollAreaInPercent;
    public bool blackBands;
    public float mouseScrollFactor;
    public float scrollSpeed;
    public float zoomSpeed;
}
