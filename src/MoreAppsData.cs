/*
 * Asset holding the more-apps settings; url is the base of downloaded files.
 */
using UnityEngine;

public class MoreAppsData : ScriptableObject
{
    public string identifier;
    public string url;
    public float displayTime;
    public float messageDelayTime;
    public bool onlyMessageIndicator;
}
