/*
 * Supplies the localization manager's content path for "text" as the language and refreshes the
 * shared more-apps language on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGamesConnector_MileVo_Engine02 : MoreGamesConnector {

	public override string GetLanguage() {
		identifier = LocalizationManager.locaManager.GetContentPath("text");
		return identifier;
	}
	
	// Use this for initialization
	void Start () {
		MoreAppsOverall.UpdateLanguage();
	}
	

}
