/*
 * While active, sets the SpriteRenderer's sprite from Resources at Localization/<graphic
 * dir>/graphic/<graphicName>.
 */
using UnityEngine;
 
public class LocaSprite:LocaObject {
	void Update()
	{
	}
	public override void LoadGraphic()
    {
		if(isActive) {
        gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Localization/" + LocalizationManager.locaManager.GetContentPath("graphic") + "/graphic/" + graphicName);
    }
	}
}
