using UnityEngine;

/// <summary>
/// Tells the more-apps panel which language to show. The connector in the scene registers itself
/// with MoreAppsOverall.
/// </summary>
public class MoreGamesConnector : MonoBehaviour
{

	public string identifier;

	public void Awake()
	{
		MoreAppsOverall.connector = this;
	}

	public virtual string GetLanguage()
	{
		return identifier;
	}

}
