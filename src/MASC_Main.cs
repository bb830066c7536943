/*
 * In Awake, resets the global registry, publishes this scene's pages and closes all of them
 * immediately.
 */
using UnityEngine;

public class MASC_Main : MonoBehaviour
{
    public MASC_Page[] pages;

    // Use this for initialization
    void Awake()
    {
        MASC_Global.Initialize();
        MASC_Global.main = this;

        MASC_Global.pages = pages;
        MASC_Global.CloseAll();
    }
}
