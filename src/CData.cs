using UnityEngine;

/// <summary>
/// Core data: the manager singletons, the switches set from the debug console and the engine's
/// enums.
/// </summary>
public static class CData
{
	public enum AspectRatioMode
	{
		Full4_3,
		InterfaceOnSide
	}

	/// <summary>
	/// Stored as int in Data.camMove, where 2 means close-up.
	/// </summary>
	public enum CamStates
	{
		SceneRot = 1,
		Closeup = 2
	}

	/// <summary>
	/// Type codes of column 0 of the screenplay table.
	/// </summary>
	public enum OrderIndex
	{
		levelSwitchButton = 5,
		dialogOption = 6,
		dialogEndOption = 7
	}

	public static GameStateManager gameStateManager;
	public static InterfaceManager_Base interfaceManager;
	public static LoadingBar loadingBar;
	public static ScreenShotMaker screenShotMaker;
	public static AspectRatioMode usedAspectRatioMode;

	public static bool downloadScript;
	public static bool editorMode;
	public static bool enableEditorBreak;
	public static bool testMode;
	public static bool skipRunning;
	public static string SceneToLoad;

	public static void Initialize()
	{
		gameStateManager = new GameStateManager();
	}

	public static void ShowAppStore(string url)
	{
		Application.OpenURL(url);
	}
}
