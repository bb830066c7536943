/*
 * Loads the screenplay table and switches scenes, using a loader object that survives scene
 * changes. Start fills Data.aObj through LoadData, scans its rows for the key scene and variable
 * rows, prepares the document folders and loads the initialize scene. SetLoadTimer arms a short
 * countdown, and Update then starts loadStart. loadStart loads the Unity scene named in a row,
 * binds scene objects to their rows by renaming them, applies each row's visibility state, places
 * the player and hands control back to the interpreter. Start and waitFor2Sec share loadComplete,
 * so whichever finishes second removes the intro.
 */
using System.Text;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loading : MonoBehaviour
{
	/// <summary>
	/// The first of Start and waitFor2Sec to finish sets this flag; the second one sees it and
	/// calls startGame.
	/// </summary>
	public bool loadComplete;
	public float speed = 40;
	public GameObject go;
	public int startOrder;
	/// <summary>
	/// Row of the Global scene, or -1 until Start finds it. SearchForGlobalObjects begins on the
	/// row after it.
	/// </summary>
	public int globalSceneIndex = -1;
	public TextAsset myTextFile;
	public string germanLocaPath;
	public GameObject preDoor;
	public GameObject preLoupe;
	/// <summary>
	/// Row of the "currentScene" variable. loadStart writes the loaded scene's row number into
	/// column 3 of this row.
	/// </summary>
	public int currentSceneIndex = -1;
	/// <summary>
	/// Stays negative while idle; SetLoadTimer sets it to loadingWaitTime and Update counts it
	/// down.
	/// </summary>
	public float timerToLoad = -1f;
	public string loadInfo = "";
	public float loadingWaitTime = 0.1f;

	public MainGameScript MGS;
	public Inventory inventory;
	public int objLength;
	/// <summary>
	/// Receives the parsed number in loadStart's TryParse; only success or failure is used.
	/// </summary>
	public double check;
	/// <summary>
	/// Shared by LoadData and the download coroutines; each coroutine reads the request assigned
	/// just before it starts.
	/// </summary>
	public WWW w;
	public string[] aLines;
	public string blankSceneName;

	public IEnumerator Start()
	{
		// The loader must persist, because loadStart keeps running across the scene it loads.
		DontDestroyOnLoad(this);

		Data.gameData = Resources.Load ("GamePrefs/GMData") as GameManagerData;
		CData.Initialize();

		// Waits for LoadData so the table exists before Data.Load and the row scan below.
		yield return StartCoroutine ("LoadData");
		Data.Load();

		bool fGlobal = false;
		bool fIni = false;
		bool fMenu = false;
		bool fShop = false;

		// The table has 16 columns, so Length / 16 is the row count: 80 cells give 5 rows.
		float rows = Data.aObj.Length / 16;

		// Column 1 holds a row's name and column 2 its scene or type. Later matches overwrite
		// earlier ones, except when the loop stops early. It stops at the Global row or the
		// initialize row, whichever comes second, provided the menu and shop rows were already
		// seen.
		for (int i = 0; i < rows; i++)
		{
			if (Data.aObj[i, 2] == "Shop")
			{
				Data.shopScene = i;
				fShop = true;
			}

			if (Data.aObj[i, 1] == "stack") {
				print ("Stack gefunden");
				Data.stackIndex = i;
			}

			if (Data.aObj[i, 2] == Data.gameData.mainMenuScene)
			{
				Data.menuScene = i;
				fMenu = true;
			}

			if (Data.aObj[i, 1] == Data.gameData.gameInitializeScene)
			{
				if (fIni && fMenu && fShop) break;
				fGlobal = true;
			}

			if (Data.aObj[i, 2] == "global" || Data.aObj[i, 2] == "Global")
			{
				globalSceneIndex = i;
				if (fGlobal && fMenu && fShop) break;
				fIni = true;
			}
		}

		// Without a Global row, the variable search and SearchForGlobalObjects have no starting
		// point, so loading stops here.
		if (globalSceneIndex == -1)
		{
			throw new System.Exception("Keine Szene namens 'Global' vorhanden!");
		}

		// Only rows from Global onward are searched. found counts matches, not distinct names, so
		// the loop stops after any two hits.
		int found = 0;
		for(int i = globalSceneIndex; i < rows; i++)
		{
			if (Data.aObj[i, 1] == "currentScene")
			{
				currentSceneIndex = i;
				found++;
			}
			if (Data.aObj[i,1] == "timers")
			{
				Data.timersArray = i;
				found++;
			}
			if (found == 2) break;
		}
		
		if (currentSceneIndex == -1)
		{
			throw new System.Exception("Keine Variable \"currentScene\" in global vorhanden!");
		}

		print ("Loading Game complete");
		// This is true only if waitFor2Sec has already finished.
		if (loadComplete) {
			startGame ();
		}
		string doc = "";

		// In the editor, dataPath is the project's Assets folder. "/p/Game/Assets" loses five
		// characters to become "/p/Game/A", and the cut at the last slash gives "/p/Game", so
		// documents go to "/p/Game/Documents/".
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor
			|| Application.platform == RuntimePlatform.LinuxEditor) {
			doc = Application.dataPath.Substring (0, Application.dataPath.Length - 5);
			doc = doc.Substring (0, doc.LastIndexOf ('/'));

			if (!System.IO.Directory.Exists (doc + "/Documents")) {
				System.IO.Directory.CreateDirectory (doc + "/Documents");
			}

			doc = doc + "/Documents/";
		} else {
			doc = Application.persistentDataPath + "/";
		}

		// Each missing folder is created, and existing ones are left untouched.
		if (!System.IO.Directory.Exists (doc + "episodes")) {
			System.IO.Directory.CreateDirectory (doc + "episodes");
		}
		if (!System.IO.Directory.Exists (doc + "Soundfiles")) {
			System.IO.Directory.CreateDirectory (doc + "Soundfiles");
		}
		if (!System.IO.Directory.Exists (doc + "Videos")) {
			System.IO.Directory.CreateDirectory (doc + "Videos");
		}
		if (!System.IO.Directory.Exists (doc + "Sounds")) {
			System.IO.Directory.CreateDirectory (doc + "Sounds");
		}

		// Any of the four episode archives left in the document folder is deleted.
		if (System.IO.File.Exists (doc + "Episode01.7z")) {
			System.IO.File.Delete (doc + "Episode01.7z");
		}
		if (System.IO.File.Exists (doc + "Episode02.7z")) {
			System.IO.File.Delete (doc + "Episode02.7z");
		}
		if (System.IO.File.Exists (doc + "Episode03.7z")) {
			System.IO.File.Delete (doc + "Episode03.7z");
		}
		if (System.IO.File.Exists (doc + "Episode04.7z")) {
			System.IO.File.Delete (doc + "Episode04.7z");
		}

		AsyncOperation async = Application.LoadLevelAsync(Data.gameData.gameInitializeScene);
		yield return async;
		// Checked again after the initialize scene has finished loading, as waitFor2Sec may have
		// set it meanwhile; set only then.
		if (loadComplete) {
			startGame ();
		}
		loadComplete = true;
	}

	/// <summary>
	/// _loadInfo uses the format loadStart expects. The scene switch waits loadingWaitTime seconds
	/// rather than starting at once.
	/// </summary>
	public void SetLoadTimer(string _loadInfo)
	{
		print (_loadInfo);
		loadInfo = _loadInfo;
		timerToLoad = loadingWaitTime;
	}

	public void Update()
	{
		// loadStart starts only on the frame the countdown drops below zero. The negative value
		// then keeps this idle until SetLoadTimer arms it again.
		if (timerToLoad > 0f)
		{
			timerToLoad -= Time.deltaTime;
			if (timerToLoad < 0f)
			{
				StartCoroutine(loadStart (loadInfo));
			}
		}
		// While visible, the loader spins at 100 degrees per second about the up axis.
		if (GetComponent<Renderer>().enabled)
		{
			transform.Rotate(Vector3.down * Time.deltaTime * -100f);
		}
	}

	/// <summary>
	/// Waits two seconds and then takes part in the loadComplete handshake.
	/// </summary>
	public IEnumerator waitFor2Sec()
	{
		yield return MGS.WaitSomeTime( 2f );
		if (loadComplete) {
			startGame ();
		}
		loadComplete = true;
	}

	/// <summary>
	/// Removes the intro plane and hides this loader's spinning indicator.
	/// </summary>
	public void startGame()
	{
		Destroy( GameObject.Find("PlaneIntro") );
		GetComponent<Renderer>().enabled = false;
	}

	/// <summary>
	/// para is comma-separated, with field 0 a table row. Two or three fields pass field 1 to
	/// SetPlayerPosition, and a third adds a walk target. Five fields give x, y, z in fields 1 to
	/// 3.
	/// </summary>
	public IEnumerator loadStart(string para)
	{
		LocalizationManager.ClearObjects ();
	

		string[] aPara = para.Split(',');
	
		Data.currentSceneIndex = int.Parse(aPara[0]);
		// Unless the target row's name is "Game", its row number is stored as text in the
		// currentScene variable.
		if (Data.aObj [Data.currentSceneIndex, 1] != "Game") {
			Data.aObj [currentSceneIndex, 3] = aPara [0];
		}
		// Data.sync stays false for the whole load and is set back to true as the last step.
		Data.sync = false;



		int episode = -1;
		// Column 7 holds the episode number, read only for episodically split games with a
		// non-empty cell.
		if (Data.gameData.episodicalSplitted && Data.aObj [int.Parse (aPara [0]), 7] != "") {
			episode = int.Parse (Data.aObj [int.Parse (aPara [0]), 7]);
		}
	

		string unitySzene = Data.aObj [int.Parse (aPara [0]), 2];
	
		// A row with no Unity scene name in column 2 cannot be loaded.
		if (unitySzene == "") {
			throw new System.Exception ("Der Szene wure keine Unity_Szene zugewiesen! Trage den namen im Online-Tool ein.");
		}

		Data.closeUpButton = null;

		// Episodic scenes get a new object carrying a SpeechSoundTable and an AudioSource,
		// registered in Data. The load waits until the table has read that scene's episode.
		if (episode != -1) {
			AsyncOperation asyncBlank = Application.LoadLevelAsync (unitySzene);
			yield return asyncBlank;

			GameObject speechObject = new GameObject ();
			SpeechSoundTable speechTable = speechObject.AddComponent<SpeechSoundTable> ();
			Data.speechSoundTable = speechTable;
			speechObject.gameObject.AddComponent<AudioSource> ();

			yield return StartCoroutine (speechTable.Load (unitySzene, episode));
		} else {
			
			AsyncOperation async = Application.LoadLevelAsync (unitySzene);
			yield return async;
		}

		Resources.UnloadUnusedAssets ();

		Interpreter interpreter = Data.MGS.interpreter;

		MGS = Data.MGS;
		interpreter.videoSound.Stop ();
		interpreter.videoTimer = -1;
		MGS.videoPlaying = false;
		startOrder = -1;
		// objLength is also read later by SearchForGlobalObjects, so that method must run after
		// this line.
		objLength = Data.aObj.Length / 16;
		inventory = Data.MGS.inventory;
		// The two lists stay parallel, because each found object is added together with its row,
		// here and in SearchForGlobalObjects.
		Data.aSceneObj = new List<GameObject> ();
		Data.aSceneIndex = new List<int> ();
	
		var speakerCol = Data.MGS.gameObject.GetComponent<SpeakerColors> ();
		speakerCol.ResetTempTable ();

		// GameObjekte durchklappern
		for (int i = int.Parse(Data.aObj [int.Parse (aPara [0]), 15]); i < objLength - 2; i++)
		{
			// Column 15 of the scene row gives the start position in aDirectory, which maps
			// positions to table rows. The loop ends at the first other row whose column 0 is 0,
			// or two positions before objLength.
			int realIndex = int.Parse (Data.aDirectory [i]);
		
			go = GameObject.Find (Data.aObj [realIndex, 1]);
			if (realIndex != int.Parse (aPara [0]) && int.Parse (Data.aObj [realIndex, 0]) == 0) {
				realIndex = objLength + 1;
				break;
			}
			if (go != null)
			{
				Data.aSceneObj.Add (go);
				Data.aSceneIndex.Add (realIndex);

				// A missing collider or renderer is added so the state handling below can always
				// toggle both.
				if (go.gameObject.GetComponent<Collider> () == null) {
					go.gameObject.AddComponent<BoxCollider> ();
				}

				if (go.gameObject.GetComponent<Renderer> () == null) {
					go.gameObject.AddComponent<MeshRenderer> ();
				}

				// Column 3 holds the state. "true" makes the object visible and clickable and
				// "false" makes it neither. "show" is visible but not clickable, and "hide" is
				// clickable but invisible. Any other value leaves both untouched.
				if (Data.aObj [realIndex, 3] == "true")
				{
					if (go.gameObject.GetComponent<SetCharacterAnimations>()) {
						go.gameObject.GetComponent<SetCharacterAnimations>().SetTrue ();
					}
					go.gameObject.GetComponent<Collider>().enabled = true;
					go.gameObject.GetComponent<Renderer>().enabled = true;
				}
				else if (Data.aObj[realIndex,3] == "false")
				{
					go.gameObject.GetComponent<Collider>().enabled = false;
					go.gameObject.GetComponent<Renderer>().enabled = false;
					if (go.gameObject.GetComponent<SetCharacterAnimations>()) {
						go.gameObject.GetComponent<SetCharacterAnimations>().SetFalse ();
					}
				}
				else if (Data.aObj[realIndex,3] == "show")
				{
					if (go.gameObject.GetComponent<SetCharacterAnimations>()) {
						go.gameObject.GetComponent<SetCharacterAnimations>().SetTrue ();
					}
					go.gameObject.GetComponent<Collider>().enabled = false;
					go.gameObject.GetComponent<Renderer>().enabled = true;
				}
				else if (Data.aObj[realIndex,3] == "hide")
				{
					if (go.gameObject.GetComponent<SetCharacterAnimations>()) {
						go.gameObject.GetComponent<SetCharacterAnimations>().SetTrue ();
					}
					go.gameObject.GetComponent<Collider>().enabled = true;
					go.gameObject.GetComponent<Renderer>().enabled = false;
				}

				// An empty column 10 is skipped before parsing. When it is 1 and column 2 is not a
				// number, column 2 becomes the inventory icon's text.
				if ( Data.aObj[realIndex, 10] != "" && int.Parse(Data.aObj[realIndex, 10]) == 1  && !double.TryParse(Data.aObj[realIndex,2],out check))
					{
						inventory.addInvIcon (realIndex, Data.aObj [realIndex, 2]);
					}
				// SpeakerColors gets the old name before the object is renamed to its row, so row
				// 42 becomes "42".
				speakerCol.ChangeName (go.gameObject.name, realIndex);
				go.gameObject.name = realIndex + "";
				if (go.GetComponent<GUIText>())
				{
					// Text objects show the localized text with the same index as their row.
					go.GetComponent<GUIText>().text = Data.aText[realIndex];
				}
			}
		}

		Data.curCam = 0;
		Data.MGS.interpreter.StopAtmo ("");
		
		MGS.GetSceneComponents (int.Parse (aPara [0]));
		SearchForGlobalObjects ();
		gameObject.transform.position = new Vector3 (MGS.ActiveCamera.transform.position.x, MGS.ActiveCamera.transform.position.y, MGS.ActiveCamera.transform.position.z + 200);

		// A stored player pose is restored only outside close-ups, and the flag is cleared in
		// either case.
		if(Data.setPlayerPosition )
		{
			print ("SETPLAYPOSITION");
			if (!MGS.sceneIsCloseUp)
			{
				MGS.Player.transform.localEulerAngles = MGS.PlayerPositions [MGS.currentPlayerIndex].localEulerAngles;
				MGS.Player.transform.localPosition = MGS.PlayerPositions[MGS.currentPlayerIndex].localPosition;
				MGS.Player.GetComponent<SetCharacterAnimations> ().lastPosition = MGS.Player.transform.localPosition;  
				MGS.ScrollJumpToPlayer ();
				Data.MGS.interpreter.Set (MGS.Player.name + ",show");
			}
			Data.setPlayerPosition = false;
		}
		else
		{
			// Without an explicit position, the player goes to the default waypoint, named without
			// its first character: "W7" gives "7". A scene without one stops the load.
			if ((aPara.Length == 2) || ( aPara.Length == 3 ))
			{
				print ("Explizite Position");
				MGS.SetPlayerPosition (aPara [1],true);
			}
			else if (!MGS.sceneIsCloseUp)
			{
				Data.MGS.interpreter.Set (MGS.Player.name + ",show");
				MGS.ResetWalkMeshes ();
				if (MGS.defaultWayPoint)
				{
					MGS.SetPlayerPosition (MGS.defaultWayPoint.name.Substring (1));
				}
				else
				{
					throw new System.Exception ("Kein Defaultpunkt gesetzt! Ziehe Waypoint in SceneInfos!");
				}
			}
			MGS.ScrollJumpToPlayer ();

			// With three fields, the player then walks to the target in field 2.
			if (aPara.Length == 3)
			{
				print ("Need to Walk");
				Data.MGS.interpreter.GoTo (("player," + aPara [2] + ",false"));
			}
			if (aPara.Length == 5)
			{
				// Invariant culture keeps "1.5" parsing the same under every system locale.
				float xPos = float.Parse(aPara[1], CultureInfo.InvariantCulture);
				float yPos = float.Parse(aPara[2], CultureInfo.InvariantCulture);
				float zPos = float.Parse(aPara[3], CultureInfo.InvariantCulture);
				MGS.SetPlayerPosition2 (xPos, yPos, zPos);
			}
		}

		inventory.SetSwitchButton ();
		inventory.SetInv();

		// Orders and input are enabled again once the player is placed.
		Data.MGS.interpreter.orderActive = true;
		MGS.blockInput = false;
		MGS.hideTouchButtons ();
		MGS.hideTooltip();

		// Play mode and the interface apply only outside the menu.
		if (!Data.menu)
		{
			MGS.ResetPanelText ();
			MGS.playMode = true;
		}


		if (!Data.menu && !MGS.noInterface) {
			CData.interfaceManager.Show ();
		}

		// The interpreter's load and cutscene flags are reset before SetAction runs the scene
		// row's OnMouse action.
		interpreter.inLoadScene = false;
		interpreter.setCutscene(false);

		interpreter.orderThatBlocksInv = false;
		interpreter.playerAnimation = false;
		interpreter.startNewCutscene = true;
		interpreter.SetAction (int.Parse (aPara [0]), (int) Enums.ActionTypes.OnMouse);

		if (Data.menu)
		{
			inventory.hideInventory();
			CData.interfaceManager.Hide (InterfaceManager_Base.HideStage.Everything, true);
		}

		// The first menu load snapshots the table, and LoadMainMenu copies this backup back when
		// returning to the menu.
		if (Data.firstMenuLoad)
		{
			System.Array.Copy (Data.aObj, Data.aObjBackUp, Data.aObj.Length);
			Data.firstMenuLoad = false;
		}
		
		MGS.SceneFadeIn ();
		MGS.hideTouchFeedback ();
		gameObject.GetComponent<Renderer>().enabled = false;

		if (Data.menu)
		{
			Data.ChangeGameState (GameStateManager.GameState.MainMenu);
		}
		else
		{
			Data.ChangeGameState (GameStateManager.GameState.Normal);
		}
		Data.sync = true;
	}
	
	/// <summary>
	/// Applies screenplayUpdate.txt, read as UTF-16, from the document folder. Only columns 11 and
	/// 13 of each live row and column 2 of row 0 change, and the whole update becomes the backup.
	/// The update must not have more lines than the table has rows, nor more than 16 fields per
	/// line.
	/// </summary>
	public void UpdateScreenplay ()
	{
		string doc = "";
		
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor
			|| Application.platform == RuntimePlatform.LinuxEditor)
		{
			doc = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			doc = doc.Substring(0, doc.LastIndexOf ('/')) + "/Documents/";
		}
		else{
			doc = Application.persistentDataPath + "/";
		}
		
		if (System.IO.File.Exists (doc + "screenplayUpdate.txt")) {
			print ("Load From Update");
			System.IO.StreamReader fileReader = new System.IO.StreamReader (doc + "screenplayUpdate.txt", System.Text.Encoding.Unicode);
			string s; 
			ArrayList lines = new ArrayList ();
			while (!fileReader.EndOfStream) {
				s = fileReader.ReadLine ();
				
				lines.Add (s);
			}
			fileReader.Close ();
			
			string[] codeAktuell = new string[lines.Count];
			for (int i = 0; i < lines.Count; i++) {
				codeAktuell [i] = lines [i] as string;
			}
			
			string[] directory  = codeAktuell [0].Split (',');
			string[] directoryFinal =  new string[directory.Length];
			for (int i = 0; i < directory.Length; i++)
			{
				directoryFinal[i] = directory[i];
			}
	
			string[,] codeRueck = new string[codeAktuell.Length, 16];
			
			for (int i = 1; i < codeAktuell.Length; i++) {
				string[] zeile = codeAktuell [i].Split ('\t');
				for (int j = 0; j < zeile.Length; j++) {
					codeRueck [i - 1, j] = zeile [j];
				}
				Data.aObj[i-1,11] = codeRueck[i-1,11];
				Data.aObj[i-1,13] = codeRueck[i-1,13];
				
			}
			Data.aObj[0,2] = codeRueck[0,2];
			
			System.Array.Copy (codeRueck, Data.aObjBackUp, codeRueck.Length);
			
		}

		Data.GetScreenPlayVersion ();
	}
	
	public IEnumerator LoadData()
	{
		string doc = "";
		
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.LinuxEditor)
		{
			doc = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
	
			doc = doc.Substring(0, doc.LastIndexOf ('/')) + "/Documents/";
		}
		else{
			doc = Application.persistentDataPath + "/";
		}
	
		if (CData.downloadScript) {
			// The downloads run one after another, and w is reassigned before each so that each
			// coroutine reads its own response.
			w = new WWW (Data.gameData.screenplayPath); 
			yield return StartCoroutine ("DownloadFile");
			//german loca
			w = new WWW (germanLocaPath); 
			yield return StartCoroutine ("DownloadLoca");
		}
		else if (System.IO.File.Exists (doc + "screenplayUpdate.txt")) 
		{
			print ("Load From Update");
			System.IO.StreamReader fileReader = new System.IO.StreamReader (doc + "screenplayUpdate.txt", System.Text.Encoding.Unicode);
			string s; 
			ArrayList lines = new ArrayList ();
			while (!fileReader.EndOfStream) 
			{
				s = fileReader.ReadLine ();
				lines.Add (s);
			}
			fileReader.Close ();
			aLines = new string[lines.Count];
			for (int i = 0; i < lines.Count; i++) 
			{
				aLines [i] = lines [i] as string;
			}
			print ("Update geladen");
		}
		else
		{
			// lokales Skript nutzen
			
			myTextFile = Resources.Load ("Screenplays/screenplay", typeof(TextAsset)) as TextAsset;
			string s = System.Text.Encoding.UTF8.GetString (myTextFile.bytes);
			aLines = s.Split ('\n');
			print ("Aus Resources geladen");
		}

		Data.aDirectory = aLines[0].Split(',');
		Data.aObj = new string[aLines.Length, 16];
		Data.aObjBackUp = new string[aLines.Length, 16];
		
		// A line with more than 16 tab fields overflows the row and throws.
		for (int i = 1; i < aLines.Length; i++)
		{
			string[] zeile = aLines[i].Split('\t');
			
			// hier die werte von zeile in ein langes Array kopieren
			for (int j = 0; j < zeile.Length; j++)
			{
				Data.aObj[i-1,j] = zeile[j];
			}
		}
		System.Array.Copy (Data.aObj, Data.aObjBackUp, Data.aObj.Length);

		Data.GetScreenPlayVersion (false);
	}
	
	private IEnumerator DownloadFile() 
	{
		yield return w;
		print ("Download abgeschlossen");
		string s = System.Text.Encoding.Unicode.GetString (w.bytes);

		string screenplayPath = Application.dataPath + "/Resources/Screenplays/screenplay.txt";
		print (screenplayPath);
		// The raw bytes are stored unchanged, while the in-memory lines are decoded as UTF-16. A
		// failed download keeps the stored file.
		if (w.error == null) {
			System.IO.File.WriteAllBytes (screenplayPath, w.bytes);
		}
		
		// The lines come from the response even when w.error is set.
		string[] zeile = s.Split('\n');
		print ("Lines: " + zeile.Length);
		aLines = new string[zeile.Length];
		for (int i = 0; i < zeile.Length; i++) 
		{
			aLines[i] = zeile[i];
		}
	}


	private IEnumerator DownloadLoca()
	{
		yield return w;
		// A failed download leaves the file and the texts as they are.
		if (w.error != null) {
			yield break;
		}
		print ("Download abgeschlossen");
		string s = System.Text.Encoding.Unicode.GetString (w.bytes);
		string locaPath = Application.dataPath + "/Resources/Screenplays/loca_ge.txt";
		print (locaPath);
		
		System.IO.File.WriteAllBytes (locaPath, w.bytes);
		
		// The downloaded lines replace the localized texts, and noTextLoading is set.
		Data.aText = s.Split ('\n');
		Data.noTextLoading = true;
	}
	
	/// <summary>
	/// Binds objects from the rows after Global like loadStart does, stopping at the first row
	/// whose column 0 is 0. Objects on layer 15 keep their state, and no collider, renderer or
	/// animation calls are added here.
	/// </summary>
	public void SearchForGlobalObjects ()
	{
		var speakerCol = Data.MGS.gameObject.GetComponent<SpeakerColors> ();
		for (int i = globalSceneIndex + 1; i < objLength; i++)
		{
			go = GameObject.Find (Data.aObj [i, 1]);
			if (int.Parse (Data.aObj [i, 0]) == 0)
			{
				i = objLength + 1;
				return;
			}
			if ( go != null )
			{
				speakerCol.ChangeName (go.gameObject.name, i);
				go.gameObject.name = i + "";
				
				Data.aSceneObj.Add (go);
				Data.aSceneIndex.Add (i);

				// We dont set Active on the Canvas, because it is used always and would destroy the infoline
				
				if ( go.layer != 15 )
				{
					if (Data.aObj [i, 3] == "true")
					{
						go.gameObject.GetComponent<Collider>().enabled = true;
						go.gameObject.GetComponent<Renderer>().enabled = true;
					}
					else if (Data.aObj[i,3] == "false")
					{
						go.gameObject.GetComponent<Collider>().enabled = false;
						go.gameObject.GetComponent<Renderer>().enabled = false;
					}
					else if (Data.aObj[i,3] == "show")
					{
						go.gameObject.GetComponent<Collider>().enabled = false;
						go.gameObject.GetComponent<Renderer>().enabled = true;
					}
					else if (Data.aObj[i,3] == "hide")
					{
						go.gameObject.GetComponent<Collider>().enabled = true;
						go.gameObject.GetComponent<Renderer>().enabled = false;
					}
				}
			}
		}
	}
}
