using UnityEngine;

/// <summary>
/// Per-game settings, loaded from Resources "GamePrefs/GMData".
/// </summary>
public class GameManagerData : ScriptableObject
{
    public string gameInitializeScene;
    public string mainMenuScene;
    public string screenplayPath;
    public bool episodicalSplitted;
    public string versionNumber;
}
