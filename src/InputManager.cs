/*
 * Turns keyboard, mouse and swipe input into game actions, chosen by
 * CData.gameStateManager.gameState. Space or a right swipe shows the loupes. Escape or an up swipe
 * opens the in-game menu, and Escape in the menu returns to normal play. Opening the menu or the
 * diary blocks player input, hides the interface and slows time almost to a stop; BackToNormal
 * undoes this, including the close-up button visibility that OpenMenu saved. The state-changing
 * actions end by calling Data.ChangeGameState.
 */
using UnityEngine;
using static GameStateManager;

public class InputManager : MonoBehaviour
{
    public void Start()
    {
        Data.inputManager = this;
    }

    public void Update()
    {
       // States without a case here ignore keys and the mouse.
       switch (CData.gameStateManager.gameState)
        {
            case GameState.Normal:

                if (Input.GetKeyUp(KeyCode.Space))
                {
                    SetLoupes();
                }

                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    OpenMenu();
                }
                break;

            case GameState.InGameMenu:

                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    BackToNormal();
                }
                break;

            case GameState.Special1:

                // In Special1, any left-button release returns the game to Normal.
                if (Input.GetMouseButtonUp(0))
                {
                    Data.ChangeGameState(GameState.Normal);
                }
                break;
        }

    }

    public void GestureLeft() //reassigned every direction-gestures to adjust for tablet-only behavior within the game-loop
    {
        // Swipes act only in Normal play mode while input is not blocked.
        if (CData.gameStateManager.gameState == GameState.Normal && Data.MGS.playMode && !Data.MGS.blockInput)
        {
            GetHelp();
        }       
    }

    public void GestureRight()
    {
        if (CData.gameStateManager.gameState == GameState.Normal && Data.MGS.playMode && !Data.MGS.blockInput)
        {
            SetLoupes();
        }

    }

    public void GestureUp()
    {
        if (CData.gameStateManager.gameState == GameState.Normal && Data.MGS.playMode && !Data.MGS.blockInput)
        {
            OpenMenu();
        }
        else if (CData.gameStateManager.gameState == GameState.Inventory)
        {
            Data.MGS.hideInventory();
        }
    }

    public void GestureDown()
    {
        if (CData.gameStateManager.gameState == GameState.Normal && Data.MGS.playMode && !Data.MGS.blockInput)
        {
            OpenInv();
        }
        
    }

    public void SetLoupes()
    {
        // The input is marked as handled before the highlight countdown starts.
        Data.clickRecognized = true;
        Data.highlightManager.SetHighlights();
        Data.MGS.ResetGUIMouseOver();
    }

    public void OpenInv()
    {
        Data.clickRecognized = true;
        Data.MGS.showInventory();
        Data.ChangeGameState(GameState.Inventory);
    }

    public void OpenMenu()
    {
        print("Klick Executed");
        // Order icons are cleared and the tooltip hidden before the menu panels are switched.
        Data.MGS.inventory.ClearOrderIcons();
        Data.clickRecognized = true;
        Data.menu = true;
        Data.MGS.TooltipTopAlwaysVisible = false;
        Data.MGS.hideTooltip();

        GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Show();
        GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();

        Data.MGS.touchFeedbackState = 0;

        Data.MGS.BlockPlayerInput(true);

        Data.MGS.HideInterfaceFull();
        Data.MGS.playMode = false;
        // Scaled time is slowed almost to a stop without being set to exactly zero.
        Time.timeScale = 0.0000001f;

        Data.MGS.ResetGUIMouseOver();

        // Saves the close-up button's visibility before hiding it, so BackToNormal shows it again
        // only if it was active.
        if (Data.closeUpButton != null)
        {
            Data.closeUpButtonActive = Data.closeUpButton.gameObject.activeSelf;
            Data.closeUpButton.gameObject.SetActive(false);
        }

        Data.ChangeGameState(GameState.InGameMenu);
    }

    public void OpenDiary()
    {
        print("Execute");
        Data.MGS.HideInterface();
        Data.menu = true;
        Data.MGS.TooltipTopAlwaysVisible = false;
        Data.MGS.hideTooltip();
        GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().Show();
        GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();
        Data.MGS.BlockPlayerInput(true);
        Data.MGS.playMode = false;
        CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main, true);
        // The diary freezes time like the menu, but it cancels the current character action and
        // does not save the close-up button state.
        Time.timeScale = 0.00000000001f;
        Data.MGS.interpreter.CancelCharacterAction();
        Data.ChangeGameState(GameState.Diary);
    }

    public void GetHelp()
    {
    }

    public void BackToNormal()
    {
        Data.clickRecognized = true;
        Data.menu = false;
        // The tooltip is pinned again only outside full screen.
        if (Data.MGS.fullScreen == false)
        {
            Data.MGS.TooltipTopAlwaysVisible = true;
            Data.MGS.showTooltip();
        }
        // Every menu panel is hidden, whichever one was open.
        GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
        GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().Hide();
        GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();
        GameObject.Find("PanelOptionsGUI").GetComponent<MenuOptionsPanel>().Hide();
        // blockInput is cleared directly rather than through BlockPlayerInput.
        Data.MGS.blockInput = false;
        Data.wantsToMenu = false;
        Data.MGS.playMode = true;
        Data.MGS.ResetPanelText();
        // Restores normal speed after the near-zero pause.
        Time.timeScale = 1;
        Data.clickRecognized = true;

        if (Data.closeUpButton != null && Data.closeUpButtonActive)
        {
            Data.closeUpButton.gameObject.SetActive(true);
        }
        
        Data.ChangeGameState(GameState.Normal);
    }
}
