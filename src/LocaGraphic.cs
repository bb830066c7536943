/*
 * Puts the texture from Resources at Localization/<graphic dir>/graphic/<graphicName> on this
 * renderer's material, while active.
 */
using UnityEngine;

public class LocaGraphic : LocaObject {
	void Update()
	{
	}
	public override void LoadGraphic()
	{
		if(isActive)
		{
        	gameObject.GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("Localization/" + LocalizationManager.locaManager.GetContentPath("graphic") + "/graphic/" + graphicName);   
        }
    }
}
