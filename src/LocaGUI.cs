/*
 * Replaces a GUITexture's texture with the localized graphic loaded from under the current graphic
 * content path. When a GUI_ScaleAndPosition_Advanced component is attached, it then refreshes that
 * component's size and layout.
 */
using UnityEngine;

public class LocaGUI : LocaObject
{
    public Texture2D reference;
    public override void LoadGraphic()
    {
        if (isActive)
        {
            gameObject.GetComponent<GUITexture>().texture = (Texture2D)Resources.Load("Localization/" + LocalizationManager.locaManager.GetContentPath("graphic") + "/graphic/" + graphicName);
            if (gameObject.GetComponent<GUI_ScaleAndPosition_Advanced>())
            {
                gameObject.GetComponent<GUI_ScaleAndPosition_Advanced>().GetSize();
                gameObject.GetComponent<GUI_ScaleAndPosition_Advanced>().AdjustGUI();
            }
        }
    }
}
