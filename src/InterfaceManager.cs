/*
 * Drives the on-screen interface through a set of hide stages. Start hides everything, picks one
 * InterfaceData entry from the aspect-ratio mode and layout, then Check hides every entry. The
 * Show overloads record which player-switch button should be lit, reveal the chosen entry and
 * reset the stage to None. Hide moves to a deeper stage only when the current one allows it or
 * overwrite is set. activeStage is the shared state that gates these moves, and typeChecked makes
 * Show and Hide run Check first if it has not yet run.
 */
using UnityEngine;

public class InterfaceManager : InterfaceManager_Base {
	
	public HideStage activeStage;
	
	public int[] switchPlayerButtonsShown;
	
	public InterfaceData[] interfaces;
	public LayOutType layoutType;
	/// <summary>
	/// Used as an index into interfaces, so the array needs an entry at the enum's position:
	/// BottomSmall 0, Side 1, BottomFull 2.
	/// </summary>
	InterfaceType interfaceType;
	public bool typeChecked;
	
	public GameObject overallInterface;
	public GameObject ratioAdjustments;
	
	void Awake() {
		CData.interfaceManager = this;
	}
	
	public override void Start() {
		// Runs before interfaceType is chosen, so it hides the entry at index 0, the enum's
		// default value.
		Hide(HideStage.Everything, true);
		
		if(CData.usedAspectRatioMode == CData.AspectRatioMode.InterfaceOnSide) {
			interfaceType = InterfaceType.Side;
		} else {
			if(layoutType == LayOutType.LayOut01) {
				interfaceType = InterfaceType.BottomSmall;
			} else {
				interfaceType = InterfaceType.BottomFull;
			}
		}
		
		Check();
	}
	
	public override void Show(int switchPlayerButton) {
		// -1 means no player button; with null, InterfaceData.Show turns every player button off.
		if(switchPlayerButton == -1) {
			switchPlayerButtonsShown = null;
		} else {
			switchPlayerButtonsShown = new int[] {switchPlayerButton};
		}
		
		Show();
	}
	
	public override void Show(int[] switchPlayerButtons) {
		switchPlayerButtonsShown = switchPlayerButtons;
		Show();
	}
	
	public override void Show() {
		
		if(!typeChecked) Check();
		
		// InterfaceData.Show never touches closeInvButton, so it is switched off here to undo what
		// HideInInv turned on.
		interfaces[(int) interfaceType].closeInvButton.SetActive(false);
		interfaces[(int) interfaceType].Show(switchPlayerButtonsShown, layoutType);
		
		overallInterface.SetActive(true);
		ratioAdjustments.SetActive(true);
		activeStage = HideStage.None;
	}
	
	
		
	public override void Hide(HideStage stage) {
		Hide(stage, false);
	}
	public override void Hide(HideStage stage, bool overwrite) {
		if(!typeChecked) Check();
		// Stages deepen from None to Everything, and each case applies only when the current stage
		// is shallower. For example, with activeStage at Buttons a Hide(Inv) is ignored while
		// Hide(Main) goes through.
		switch(stage) {
			// Only resets the field; no object is changed.
			case HideStage.None:
				activeStage = HideStage.None;
				break;
			case HideStage.Inv:
				if(activeStage == HideStage.None || overwrite) {
					interfaces[(int)interfaceType].HideInInv(layoutType);
					overallInterface.SetActive(true);
					ratioAdjustments.SetActive(true);
					activeStage = stage;
				}
				break;
			case HideStage.Buttons:
				if(activeStage == HideStage.None || activeStage == HideStage.Inv || overwrite) {
					interfaces[(int)interfaceType].Hide();
					overallInterface.SetActive(true);
					ratioAdjustments.SetActive(true);
					activeStage = stage;
				}
				break;
			case HideStage.Main:
				// Also passes when the stage is already Main, so repeating the call reapplies the
				// hide.
				if(activeStage != HideStage.Everything || overwrite) {
					interfaces[(int)interfaceType].Hide();
					overallInterface.SetActive(false);
					ratioAdjustments.SetActive(true);
					activeStage = stage;
				}
				break;
			// No guard: this stage always applies.
			case HideStage.Everything:
				interfaces[(int)interfaceType].Hide();
				overallInterface.SetActive(false);
				ratioAdjustments.SetActive(false);
				activeStage = stage;
				break;
		}
	}
	
	public enum InterfaceType {
		BottomSmall,
		Side,
		BottomFull,
		FullScreen
	}
	
	public enum LayOutType {
		LayOut01,
		LayOut02,
		LayOut03
	}
	
	public override void Check() {
		
		for(int i = 0; i < interfaces.Length; i++) {
			interfaces[i].Hide();
		}
		
		typeChecked = true;
	}
	
	[System.Serializable]
	public class InterfaceData {
		public GameObject parentObject;
		public GameObject menuButton;
		public GameObject diaryButton;
		public GameObject highlightButton;
		public GameObject[] playerButtons;
		public GameObject showInvButton;
		public GameObject closeInvButton;
		
		public GameObject[] other;
		
		
		public void Show(int[] switchPlayerButtons, LayOutType type) {
			if(type == LayOutType.LayOut03) {//Layout03 has menu/diary always open.
				menuButton.SetActive(false);
				diaryButton.SetActive(false);
			} else {
				menuButton.SetActive(true);
				diaryButton.SetActive(true);
			}
			
			highlightButton.SetActive(true);
			showInvButton.SetActive(true);
			
			parentObject.SetActive(true);
			
			if(playerButtons != null) {
				for(int i = 0; i < playerButtons.Length; i++) {
					// Only the first entry is read: for {2, 0} just playerButtons[2] is lit and
					// all the others go dark.
					if(switchPlayerButtons != null && switchPlayerButtons.Length != 0 && switchPlayerButtons[0] == i) {//Auf dem Ersten steht, welcher Knopf an ist. Im Moment wird nur der erste genutzt, sonst achten
						playerButtons[i].SetActive(true);
					} else {
						playerButtons[i].SetActive(false);
					}
				}
			}
		}
		public void Hide() {
			parentObject.SetActive(false);
		}
		
		/// <summary>
		/// Inventory view: shows the close button and hides the highlight, show-inventory and
		/// player buttons; menu and diary stay visible only for LayOut03.
		/// </summary>
		public void HideInInv(LayOutType type) {
			if(type == LayOutType.LayOut03) {//Layout03 has menu/diary always open.
				menuButton.SetActive(true);
				diaryButton.SetActive(true);
				
				highlightButton.SetActive(false);
				showInvButton.SetActive(false);
				closeInvButton.SetActive(true);
				
				parentObject.SetActive(true);
			} else {
			
				menuButton.SetActive(false);
				diaryButton.SetActive(false);
				
				highlightButton.SetActive(false);
				showInvButton.SetActive(false);
				closeInvButton.SetActive(true);
				
				parentObject.SetActive(true);
			}
			
			for(int i = 0; i < playerButtons.Length; i++) {
				playerButtons[i].SetActive(false);
			}
		}
	}
}
