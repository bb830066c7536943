/// <summary>
/// Holds the state that InputManager dispatches keys and gestures on; Data.ChangeGameState sets it.
/// </summary>
public class GameStateManager
{
    public enum GameState
    {
        Normal,
        InGameMenu,
        Special1,
        Inventory,
        Diary,
        MainMenu
    }

    public GameState gameState;
}
