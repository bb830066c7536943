/*
 * Fills one save-slot entry with its date, a location name and a screenshot. Init sets the texts
 * and a bundled screenshot at once, then starts an asynchronous file read of screen<index>.png.
 * Update polls that read each frame and replaces the texture once it is done. The four-argument
 * Init also resets the timer, hides the delete button and returns the slot to its normal
 * animation.
 */
using UnityEngine;

public class SaveSlotFunctions : MonoBehaviour {
	public GameObject deleteButton;
	public GameObject saveButton;
	public GameObject loadButton;
	public int slot;
	public float timer;
	public bool deleteActive;
	public bool inGame;
	public int touchCount;
	public WWW www;
	public bool loadActive;

	//-----------------------------

	public void Start () {
		// Both slot animations play on layer 1.
		gameObject.GetComponent<Animation>()["SaveSlotShake"].layer = 1;
		gameObject.GetComponent<Animation>()["SaveSlotNormal"].layer = 1;
	}

	//-----------------------------

	public void Init (int index, string datum, string ort, string picture) {
		Init(index, datum, ort, picture, false);
		timer = -1;
		deleteButton.SetActive(false);
		gameObject.GetComponent<Animation>().CrossFade("SaveSlotNormal");
	}

	//-----------------------------
	
	public void Update() {
		// loadActive is cleared on completion, so the texture is assigned only once per Init.
		if (loadActive && www.isDone) {
			loadActive = false;
			gameObject.transform.Find("Picturee").GetComponent<GUITexture>().texture = www.texture;
		}
	}

	//-----------------------------

	public void Init (int index, string datum, string ort, string picture, bool inGame) {
		slot = index;
		gameObject.transform.Find("Text").GetComponent<GUIText>().text = datum;
		int newId = -1;
		// A numeric ort is an object id whose column 6 holds a text index: "12" with Data.aObj[12,
		// 6] = "340" shows Data.aText[340]. A blank column or a non-numeric ort shows ort
		// unchanged.
		if(int.TryParse(ort, out newId)) {	// convert the string to an integer
			string location = Data.aObj[newId, 6];
			if(location.Trim() != "") {
				ort = Data.aText[int.Parse(location)];
			}
		}
		gameObject.transform.Find("Text2").GetComponent<GUIText>().text = ort;
		
		if (picture != "") {
			// The bundled screenshot is only a first image; the file loaded below replaces it when
			// Update sees the request done.
			gameObject.transform.Find("Picturee").GetComponent<GUITexture>().texture = Resources.Load<Texture2D>("Screenshots/Screenshot" + index);
		}
		
		string path;
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.LinuxPlayer) {
			path = Application.persistentDataPath;
		}
		else {
		 	// Desktop builds look beside the data folder: "/x/y/Game_Data" loses five characters
		 	// to become "/x/y/Game", is cut after the last slash to "/x/y/", and ends as
		 	// "/x/y//Documents".
		 	path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
		 	int cut = path.LastIndexOf("/"[0])+1;
		 	path = path.Substring(0, cut) + "/Documents";
		}
		
		www = new WWW("file://" + path + "/screen" + index.ToString() + ".png");
		
		loadActive = true;
		
		deleteButton.SetActive(false);
	}
	
	//-----------------------------
	
	public void OnMouseUp () {
		// Releasing the slot clears both click flags.
		Data.clickRecognized = false;
		Data.clickRecognized02 = false;
	}
}
