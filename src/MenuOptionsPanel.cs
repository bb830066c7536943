/*
 * Shows and hides an options panel by moving it in front of the active camera or far to its right,
 * rather than by deactivating it. When loadProperties is set, Show loads the game properties and
 * pushes them into the volume bars, check boxes and language test buttons, and Hide writes them
 * back through Data.SaveGameProperties.
 */
using UnityEngine;

public class MenuOptionsPanel : MonoBehaviour {		
	public int scrollIndex;
	public GameObject musicBar;
	public GameObject soundBar;
	public GameObject shadow;
	public GameObject subtitles;
	public GameObject activateSleep;
	public GameObject gameHelp;
	public GameObject antialiasing;
	public GameObject speechButton;
	public GameObject textButton;
	public GameObject plane;
	public bool inGame;
	public bool inGameGUI;
	public bool loadProperties = true;
	
	//---------------------------------------
	
	public void Start () {
		
	}
	
	//---------------------------------------
	
	void Update () {
		
	}
	
	//---------------------------------------
	
	public void Show () {
		if (loadProperties) {
			// Properties are loaded first so that the check boxes below are set from the freshly
			// loaded Data values.
			Data.LoadGameProperties(false);
			musicBar.GetComponent<GUI_Bar>().computePosition();
			soundBar.GetComponent<GUI_Bar>().computePosition();
			shadow.GetComponent<GUI_CheckBoxButton>().Set(Data.shadow);
			subtitles.GetComponent<GUI_CheckBoxButton>().Set(Data.subtitles);
			activateSleep.GetComponent<GUI_CheckBoxButton>().Set(Data.activateSleep);
			gameHelp.GetComponent<GUI_CheckBoxButton>().Set(Data.gameHelp);
			antialiasing.GetComponent<GUI_CheckBoxButton>().Set(Data.antialiasing);
			speechButton.GetComponent<GUI_LocaTestButton>().UpdateVisualization();
			textButton.GetComponent<GUI_LocaTestButton>().UpdateVisualization();
		}
		
		
		// Each Show resets scrolling to index 0. The branch order makes inGameGUI win over inGame:
		// with the camera at (10, 50, -500), inGame alone gives (10, -250, -300), inGameGUI gives
		// (0, 0, -300), and neither flag gives (10, 50, -300).
		scrollIndex = 0;
		if (inGame && !inGameGUI) gameObject.transform.position = new Vector3(Data.MGS.ActiveCamera.transform.position.x, Data.MGS.ActiveCamera.transform.position.y - 300, Data.MGS.ActiveCamera.transform.position.z + 200);
		else if (inGameGUI) gameObject.transform.position = new Vector3(0, 0, Data.MGS.ActiveCamera.transform.position.z + 200);
		else gameObject.transform.position = new Vector3(Data.MGS.ActiveCamera.transform.position.x, Data.MGS.ActiveCamera.transform.position.y, Data.MGS.ActiveCamera.transform.position.z + 200);
	}
	
	//---------------------------------------
	
	public void Hide () {
		// Hiding parks the panel 20000 units right of the camera at z 300 and keeps its current
		// height.
		gameObject.transform.position = new Vector3(Data.MGS.ActiveCamera.transform.position.x + 20000, gameObject.transform.position.y, 300);
		
		if (loadProperties) Data.SaveGameProperties();
	}
}
