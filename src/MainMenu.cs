/*
 * On start, sets LocalizationManager's static flag that blocks asset bundle loading.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{

    void Start()
    {
        
        LocalizationManager.blockLoadingOfAssetBundle = true;

    }

}
