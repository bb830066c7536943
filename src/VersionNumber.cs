using UnityEngine;

public class VersionNumber : MonoBehaviour {
	public string prefix = "Version " ;
	// Use this for initialization
	void Start () {
		// Needs a GUIText on this object; the text is set once at start.
		GetComponent<GUIText>().text = prefix + Data.gameData.versionNumber;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
