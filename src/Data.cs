using System.Globalization;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Global state of the game: the screenplay table and its texts, the running scene, the options,
/// the save games and the references to the managers.
/// </summary>
public static class Data
{
	// Screenplay
	public static string[,] aObj;
	public static string[,] aObjBackUp;
	public static string[] aDirectory;
	public static string[] aText;
	public static string orderTemp;
	public static string screenplayVersion = "";
	public static string locaVersion = "";

	// Scene and story
	public static List<GameObject> aSceneObj = new List<GameObject>();
	public static List<int> aSceneIndex = new List<int>();
	public static int currentSceneIndex;
	public static int menuScene;
	public static int shopScene;
	public static int stackIndex;
	public static int timersArray;
	public static List<string> timer = new List<string>();
	public static List<string> timerName = new List<string>();
	public static bool timersActive;
	public static int curIndexOnMouse = -1;
	public static int curIconOnMouse = -1;
	public static int actionSave = -1;
	public static int activeSwitchButton = -1;
	public static int curCam;
	public static int curCamSave;
	public static int camMove;
	public static int camMoveSave;
	public static Vector3 camRot;
	public static bool[] GameProgressArray;
	public static string subtitlesTexts = "";
	public static string subtitlesNames = "";
	public static string[,] subtitlesTimes;
	public static bool videoSubtitlesShowing;
	public static List<string> aSaveGames = new List<string>();
	public static string autoSave = "";

	// Flags
	public static bool interpreterWork = true;
	public static bool clickRecognized;
	public static bool clickRecognized02;
	public static bool clickOutOfSafeFrame;
	public static bool menu;
	public static bool blockMenuInput;
	public static bool wantsToMenu;
	public static bool closeUpButtonActive;
	public static bool scrollTrigger;
	public static bool scrollingActive;
	public static bool walk;
	public static bool setPlayerPosition;
	public static bool sync;
	public static bool cinema;
	public static bool cinemaAvailable;
	public static bool firstMenuLoad = true;
	public static bool noTextLoading;
	public static bool noSaveSlots;
	public static bool viewActive;
	public static bool isIPhone = true;

	// Options
	public static float musicStrength = 5f;
	public static float soundStrength = 5f;
	public static bool subtitles = true;
	public static bool shadow = true;
	public static bool antialiasing = true;
	public static bool activateSleep;
	public static bool gameHelp = true;
	public static bool askRating = true;

	// Screen
	public static float scaleFactor = 1f;
	public static float widthPercentUsedInSafeFrame = 1f;
	public static Enums.TouchLayouts touchLayout;
	public static Enums.AspectRatioMode usedAspectRatioMode;

	// Managers
	public static MainGameScript MGS;
	public static GameManagerData gameData;
	public static GUI_CloseUpBack_Button closeUpButton;
	public static HighlightManager highlightManager;
	public static SpeechSoundTable speechSoundTable;
	public static VideoManager_v2 videoManager;
	public static WalkSoundManager walkSoundManager;
	public static ScrollCamera_Manager scrollCamManager;
	public static InputManager inputManager;
	public static SpeakerColors speakerColors;
	public static GUI_M_AutoSaveButton autoSaveButton;

	/// <summary>
	/// The cameras of the loaded scene, indexed by curCam.
	/// </summary>
	public static Camera[] aCams
	{
		get { return MGS.sceneInfos.camSettings; }
	}

	/// <summary>
	/// The player of the loaded scene; null in interface levels.
	/// </summary>
	public static GameObject Player
	{
		get { return MGS.Player; }
	}

	/// <summary>
	/// Runs once the screenplay is read: fetches the save games and the auto save.
	/// </summary>
	public static void Load()
	{
		string saves = PlayerPrefs.GetString("saveGames", "");
		aSaveGames = new List<string>();
		if (saves != "")
		{
			aSaveGames.AddRange(saves.Split('\n'));
		}
		autoSave = PlayerPrefs.GetString("autoSave", "");
	}

	/// <summary>
	/// gameProps is "music|sound|subtitles|shadow|antialiasing|sleep|help|progress|languages",
	/// progress a ',' list of the progress flags. The languages are applied only at start. The
	/// rating flag is PlayerPrefs "rating", 1 once the player has answered.
	/// </summary>
	public static void LoadGameProperties(bool atStart)
	{
		askRating = PlayerPrefs.GetInt("rating") != 1;
		if (!PlayerPrefs.HasKey("gameProps"))
		{
			return;
		}
		string[] props = PlayerPrefs.GetString("gameProps").Split('|');
		musicStrength = float.Parse(props[0], CultureInfo.InvariantCulture);
		soundStrength = float.Parse(props[1], CultureInfo.InvariantCulture);
		subtitles = bool.Parse(props[2]);
		shadow = bool.Parse(props[3]);
		antialiasing = bool.Parse(props[4]);
		activateSleep = bool.Parse(props[5]);
		gameHelp = bool.Parse(props[6]);
		string[] progress = props[7].Split(',');
		for (int i = 0; i < progress.Length && i < GameProgressArray.Length; i++)
		{
			GameProgressArray[i] = bool.Parse(progress[i]);
		}
		if (atStart)
		{
			LocalizationManager.LoadData(props[8]);
		}
	}

	public static void SaveGameProperties()
	{
		string[] progress = new string[GameProgressArray.Length];
		for (int i = 0; i < GameProgressArray.Length; i++)
		{
			progress[i] = GameProgressArray[i].ToString();
		}
		PlayerPrefs.SetString("gameProps", musicStrength.ToString(CultureInfo.InvariantCulture) + "|" + soundStrength.ToString(CultureInfo.InvariantCulture)
			+ "|" + subtitles + "|" + shadow + "|" + antialiasing + "|" + activateSleep + "|" + gameHelp
			+ "|" + string.Join(",", progress) + "|" + LocalizationManager.GetSaveData());
		PlayerPrefs.SetInt("rating", askRating ? 0 : 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves into a new slot at the end of the list, with the picture of the active camera.
	/// </summary>
	public static void SaveFromNew()
	{
		CData.screenShotMaker.TakeShot("screen" + aSaveGames.Count + ".png", MGS.ActiveCamera);
		aSaveGames.Add(GetSaveString());
		SaveSaveGames();
	}

	public static void SaveFromSlot(int slot)
	{
		CData.screenShotMaker.TakeShot("screen" + slot + ".png", MGS.ActiveCamera);
		aSaveGames[slot] = GetSaveString();
		SaveSaveGames();
	}

	/// <summary>
	/// The later slots move up one, their pictures with them.
	/// </summary>
	public static void DeleteFromSlot(int slot)
	{
		aSaveGames.RemoveAt(slot);
		SaveSaveGames();
		for (int i = slot; i <= aSaveGames.Count; i++)
		{
			File.Delete(ScreenShotFile(i));
			if (File.Exists(ScreenShotFile(i + 1)))
			{
				File.Move(ScreenShotFile(i + 1), ScreenShotFile(i));
			}
		}
	}

	/// <summary>
	/// The picture of a slot, where ScreenShotMaker writes it and SaveSlotFunctions reads it.
	/// </summary>
	private static string ScreenShotFile(int slot)
	{
		string path;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.LinuxPlayer)
		{
			path = Application.persistentDataPath;
		}
		else
		{
			path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			path = path.Substring(0, path.LastIndexOf('/') + 1) + "/Documents";
		}
		return path + "/screen" + slot + ".png";
	}

	public static void SaveAutoSave()
	{
		autoSave = GetSaveString();
		PlayerPrefs.SetString("autoSave", autoSave);
		PlayerPrefs.Save();
	}

	public static void LoadAutoSave()
	{
		MGS.LoadAutoSave();
	}

	/// <summary>
	/// The save string as MainGameScript.LoadFromSlot reads it, fields separated by '|': scene,
	/// location, picture, date, player index, switch button, diary, characters, inventory items
	/// and owners, and columns 3:8:9:10 of every row joined by '§'. The timers row holds the
	/// running timers there, "name$seconds$name$seconds", or "false".
	/// </summary>
	private static string GetSaveString()
	{
		MGS.SavePlayerInfos();
		string[] characters = new string[MGS.PlayerScenes.Length];
		for (int i = 0; i < characters.Length; i++)
		{
			Vector3 p = MGS.PlayerPositions[i].localPosition;
			Vector3 r = MGS.PlayerPositions[i].localEulerAngles;
			characters[i] = MGS.PlayerScenes[i] + "," + p.x.ToString(CultureInfo.InvariantCulture) + "," + p.y.ToString(CultureInfo.InvariantCulture)
				+ "," + p.z.ToString(CultureInfo.InvariantCulture) + "," + r.x.ToString(CultureInfo.InvariantCulture)
				+ "," + r.y.ToString(CultureInfo.InvariantCulture) + "," + r.z.ToString(CultureInfo.InvariantCulture);
		}
		string[] states = new string[aObj.GetLength(0)];
		for (int i = 0; i < states.Length; i++)
		{
			states[i] = aObj[i, 3] + ":" + aObj[i, 8] + ":" + aObj[i, 9] + ":" + aObj[i, 10];
		}
		string timers = "false";
		for (int i = 0; i < timer.Count; i++)
		{
			timers = (i == 0 ? "" : timers + "$") + timerName[i] + "$" + timer[i];
		}
		states[timersArray] = timers + ":" + aObj[timersArray, 8] + ":" + aObj[timersArray, 9] + ":" + aObj[timersArray, 10];
		return currentSceneIndex + "|" + currentSceneIndex + "||" + System.DateTime.Now.ToString("dd.MM.yyyy HH:mm ") + "|" + MGS.currentPlayerIndex
			+ "|" + activeSwitchButton + "|" + MGS.Diary.GetComponent<MenuDiaryPanel>().Save() + "|" + string.Join("#", characters)
			+ "|" + MGS.inventory.Save() + "|" + string.Join("§", states);
	}

	private static void SaveSaveGames()
	{
		PlayerPrefs.SetString("saveGames", string.Join("\n", aSaveGames.ToArray()));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// After a change of the text language: the texts of the new language, the speaker names and
	/// the graphics of the localized objects.
	/// </summary>
	public static void UpdateLocaData()
	{
		aText = LocalizationManager.LoadLocaText();
		speakerColors.ReloadNames();
		LocalizationManager.UpdateObjects();
	}

	/// <summary>
	/// Combination rows (type 20 scene, 21 inventory) follow their base row and name the partner
	/// row in column 12. Either of the two rows may be the base. -1 if there is none.
	/// </summary>
	public static int GetObjKombi(int index, int indexOnMouse, Enums.ObjTypes type)
	{
		int[] bases = { index, indexOnMouse };
		int[] partners = { indexOnMouse, index };
		for (int b = 0; b < bases.Length; b++)
		{
			for (int j = bases[b] + 1; j < aObj.GetLength(0) && (aObj[j, 0] == "20" || aObj[j, 0] == "21"); j++)
			{
				if (aObj[j, 0] == ((int)type).ToString() && aObj[j, 12] == partners[b].ToString())
				{
					return j;
				}
			}
		}
		return -1;
	}

	public static void ChangeGameState(GameStateManager.GameState state)
	{
		CData.gameStateManager.gameState = state;
	}

	public static void SetInterpreterWork(bool work)
	{
		interpreterWork = work;
	}

	/// <summary>
	/// Cell [0,2] of the screenplay holds its version.
	/// </summary>
	public static void GetScreenPlayVersion(bool update = true)
	{
		screenplayVersion = aObj[0, 2];
	}
}
