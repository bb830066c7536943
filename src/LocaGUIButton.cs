/*
 * Localized two-state button. When active, LoadGraphic loads the normal and clicked textures from
 * Resources at Localization/<graphic dir>/graphic/<name> and hands them to the cached
 * GUI_Button_Feedback. It then calls Init on that component, and reruns AdjustGUI if a
 * GUI_ScaleAndPosition_Advanced component is present. Awake caches feedback before
 * LocaObject.Start first calls LoadGraphic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LocaGUIButton : LocaObject {

  

	public string graphicNameClicked;
	public GUI_Button_Feedback feedback;

	void Awake () 
	{
		feedback = gameObject.GetComponent<GUI_Button_Feedback>();
	}
	void Update()
	{
	}

	public override void LoadGraphic()
	{
        
		if(isActive)
		{
        	feedback.normal = (Texture2D)Resources.Load("Localization/" + LocalizationManager.locaManager.GetContentPath("graphic") + "/graphic/" + graphicName);
        	feedback.clicked = (Texture2D)Resources.Load("Localization/" + LocalizationManager.locaManager.GetContentPath("graphic") + "/graphic/" + graphicNameClicked);
        	feedback.Init();

			if(gameObject.GetComponent<GUI_ScaleAndPosition_Advanced>())
			{
        		gameObject.GetComponent<GUI_ScaleAndPosition_Advanced>().AdjustGUI();
			}
    	}
    }
 
	public IEnumerator LoadNormal()
	{
        	// The texture is assigned before the yield, so the coroutine replaces only the normal
        	// texture, never calls Init, and ends on the next frame.
        	yield return feedback.normal = (Texture2D)Resources.Load("Localization/" + LocalizationManager.locaManager.GetContentPath("graphic") + "/graphic/" + graphicName);
	}
	public IEnumerator LoadPressed()
	{
        yield return feedback.clicked = (Texture2D)Resources.Load("Localization/" + LocalizationManager.locaManager.GetContentPath("graphic") + "/graphic/" + graphicNameClicked);
	}
}
