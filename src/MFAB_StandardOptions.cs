/*
 * On touch release, runs one of four interface actions chosen by the action field: opening the
 * in-game load/save menu, opening the large inventory, showing highlights or opening the diary.
 */
using UnityEngine;

public class MFAB_StandardOptions : ActionTouchButton {
	
	public Action action;
	public enum Action {
		Menu,
		Inventory,
		Highlight,
		Diary
	}
	
	public override void ActionMouseUp(){
		switch (action){
		case Action.Menu:
			Data.MGS.inventory.ClearOrderIcons();
			Data.clickRecognized = true;
			Data.menu = true; // hasToBeDone for input etc
			if(!Data.MGS.fullScreen){
				Data.MGS.TooltipTopAlwaysVisible = false; //cspecial case: TooltipTop
			}
			Data.MGS.hideTooltip();
			// show and hide panels
			GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Show();
			GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();
			
			// blocking of inputs
			Data.MGS.touchFeedbackState = 0;
			Data.MGS.BlockPlayerInput(true);
			Data.MGS.HideInterfaceFull();
			Data.MGS.playMode = false;
			// Scales game time down to almost nothing while the menu is open.
			Time.timeScale = 0.00000000001f;
			Data.MGS.ResetGUIMouseOver();

			if( Data.closeUpButton != null){
				// Saved so the close-up button can later be restored to its earlier visibility.
				Data.closeUpButtonActive = Data.closeUpButton.gameObject.activeSelf;
				Data.closeUpButton.gameObject.SetActive(false);
			}
			Data.ChangeGameState(GameStateManager.GameState.InGameMenu);
			break;
			
		case Action.Inventory:
			// The game state is set to Inventory before showInventory runs; LargeInventory.Hide
			// sets it back to Normal.
			Data.ChangeGameState(GameStateManager.GameState.Inventory);
			Data.clickRecognized = true;
			Data.MGS.showInventory();
			break;
			
		case Action.Highlight:
			Data.clickRecognized = true; 
			Data.highlightManager.SetHighlights();
			Data.MGS.ResetGUIMouseOver(); 
			break;
			
		case Action.Diary:
			Data.ChangeGameState(GameStateManager.GameState.Diary);
			print ("Execute");
			Data.MGS.HideInterface();
			Data.menu = true; // hasToBeDone for input etc
			Data.MGS.TooltipTopAlwaysVisible = false;
			Data.MGS.hideTooltip();
			GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>().Show();
			GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();

			// blocking of inputs
			Data.MGS.BlockPlayerInput(true);
			Data.MGS.playMode = false;
			// The diary hides the Main interface stage, while LargeInventory hides only the Inv
			// stage.
			CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Main, true);
			Time.timeScale = 0.00000000001f;
			Data.MGS.interpreter.CancelCharacterAction(); //cancel charAction to prevent sequence in background

			break;

		}
	}
}
