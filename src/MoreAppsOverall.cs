/*
 * Holds state shared by the more-apps code: the loaded MoreAppsData, the panel's open flag and the
 * objects hidden while the panel shows. Opening hides the enter button and those objects; closing
 * reactivates them.
 */
using UnityEngine;

public static class MoreAppsOverall
{

	public static GameObject openPanelButton;
	public static bool panelIsOpen = false;
	public static MoreAppsInterface panelInterface;
	
	public static GameObject[] objectsToHideWhenOpen;

	public static MoreAppsData moreAppData;
	
	public static MoreGamesConnector connector;
	
	public static void Initialize()
	{
		// Loads the asset from a Resources folder once; later calls keep the first instance.
		if(moreAppData == null)
			moreAppData = (MoreAppsData)Resources.Load("MoreAppsData");
	}
	
	public static void OpenPanel()
	{
		panelIsOpen = true;
		
		HideEnterButton();
		
		foreach(GameObject o in objectsToHideWhenOpen)
		{
			o.SetActive(false);
		}
	}
	
	public static void ClosePanel()
	{
		panelIsOpen = false;
		
		ShowEnterButton();
		
		foreach(GameObject o in objectsToHideWhenOpen)
		{
			o.SetActive(true);
		}
	}
	
	public static void ShowEnterButton()
	{
		openPanelButton.SetActive(true);	
	}
	
	public static void HideEnterButton()
	{
		openPanelButton.SetActive(false);
	}
	
	public static void UpdateLanguage()
	{
		// Without a connector the interface keeps its current language.
		if(!connector)
			return;
					
		string language = connector.GetLanguage();
		
		Debug.Log("[MORE APPS] Set Language to " + language);
		
		panelInterface.SetLanguage(language);
	}
}
