/*
 * Builds a grid of slot and icon textures for the current player's items and turns that panel on
 * and off together with the rest of the interface. Show saves the close-up button's visibility in
 * Data.closeUpButtonActive, and Hide restores it and returns the game state to Normal. Set
 * rebuilds the grid, then uses state to leave the panel open or closed. Update closes the
 * inventory when the pointer reaches the close panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class LargeInventory : MonoBehaviour {

	public Inventory inventoryData;
	public GameObject panel;
	public GameObject closePanel;
	public GameObject invAreaPanel;
	public GameObject preInvObj;
	public GameObject preIconInv;
	public GameObject preSlotInv;
	public Vector3 startPosition;
	public float xOffset;
	public float yOffset;
	public int xMax;
	public int yMax;
	public GameObject go;
	public float safeFrameOffset;
	public LargeInventoryPanel panelScript;
	public LargeInventoryPanel panelInScript;
	public GameObject invButton;
	/// <summary>
	/// Whether the inventory is open; Set reads it after rebuilding to decide the panel's
	/// visibility.
	/// </summary>
	public bool state = true;
	public float invCloseHoldTime = 0.7f;

	public void Awake(){
		panelScript = closePanel.GetComponent<LargeInventoryPanel>();
		panelInScript = invAreaPanel.GetComponent<LargeInventoryPanel>();
		Hide();
	}

	public void Start(){
		float usedWidth = GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame;
		// Centers the used width: with usedWidth 0.8 the offset is 0.1, and start x and column
		// spacing are scaled by 0.8, so Set places its columns inside that centered band.
		safeFrameOffset = (1f - usedWidth) / 2f;
		startPosition = new Vector3(startPosition.x * usedWidth, startPosition.y, 0f);
		xOffset *= usedWidth;
	}

	public void Update(){
		// With tablet touch, the close check runs only while the button is held with an item on
		// the mouse, or on release with no item on the mouse.
		bool touchReady = (Input.GetMouseButton(0) && Data.curIndexOnMouse != -1)
			|| (Input.GetMouseButtonUp(0) && Data.curIndexOnMouse == -1);
		if(!Data.MGS.TabletTouchControl || touchReady){
			if(panelScript.over && !Data.MGS.blockInput){
				Data.MGS.hideInventory();
			}
		}
		// Hovering the item area clears any touch feedback.
		if(panelInScript.over){
			Data.MGS.HideFeedback();
		}
	}

	public void Show(){
		state = true;
		panelScript.over = false;
		panel.SetActive(true);
		closePanel.SetActive(true);
		print("LargeInv - Show");
		CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Inv, true);
		inventoryData.ClearOrderIcons();
		Data.MGS.interpreter.CancelCharacterAction();
		Data.highlightManager.HideHighlights();
		if(Data.closeUpButton != null){
			// Remembered so Hide turns the close-up button back on only if it was visible before.
			Data.closeUpButtonActive = Data.closeUpButton.gameObject.activeSelf;
			Data.closeUpButton.gameObject.SetActive(false);
		}
	}

	public void Hide(){
		Hide(false);
	}

	public void Hide(bool hideButton){
		state = false;
		panel.SetActive(false);
		closePanel.SetActive(false);
		panelScript.over = false;
		CData.interfaceManager.Show();
		if(Data.closeUpButton != null && Data.closeUpButtonActive){
			Data.closeUpButton.gameObject.SetActive(true);
		}
		Data.ChangeGameState(GameStateManager.GameState.Normal);
	}

	public void ShowButton(){
		invButton.SetActive(true);
	}

	public void HideButton(){
		invButton.SetActive(false);
	}

	public void Set(){
		// remove the slots and icons built last time
		for(int c = 0; c < panel.transform.childCount; c++){
			GameObject child = panel.transform.GetChild(c).gameObject;
			if(child.name.Substring(0, 1) == "!"){
				Destroy(child);
			}
		}
		inventoryData.getCurrentInvLength();
		Vector3 ownPosition = transform.position;
		transform.position = new Vector3(ownPosition.x, 0f, ownPosition.z);
		// New list that receives the icons created below, in grid order.
		inventoryData.aInventory = new List<GameObject>();

		// items of the current player only
		List<int> playerItems = new List<int>();
		for(int n = 0; n < inventoryData.aInv.Count; n++){
			if(inventoryData.aInvOwner[n] == Data.MGS.currentPlayerIndex){
				playerItems.Add(inventoryData.aInv[n]);
			}
		}

		int column = 0;
		int row = 0;
		// Grid is filled row by row: with xMax 4, items 0–3 fill row 0, item 4 equals (0+1)*4 and
		// starts row 1 at column 0, and item 5 goes to column 1.
		for(int n = 0; n < playerItems.Count; n++){
			if(n == (row + 1) * xMax){
				row++;
				column = 0;
			}
			else{
				column = n - row * xMax;
			}
			float posX = safeFrameOffset + startPosition.x + column * xOffset;
			float posY = startPosition.y - row * yOffset;

			// slot background
			go = Instantiate<GameObject>(preSlotInv, new Vector3(posX, posY, 1.1f), Quaternion.identity);
			GUITexture slotTex = go.GetComponent<GUITexture>();
			Rect slotInset = slotTex.pixelInset;
			// Moves the inset back by half its size so the texture is centered on posX, posY; a
			// 64x64 inset becomes (-32, -32, 64, 64).
			slotTex.pixelInset = new Rect(slotInset.width / -2f, slotInset.height / -2f, slotInset.width, slotInset.height);
			go.transform.parent = panel.transform;
			go.name = "!slot";

			// item icon
			GameObject icon = Instantiate<GameObject>(preIconInv, new Vector3(posX, posY, 1.2f), Quaternion.identity);
			GUITexture iconTex = icon.GetComponent<GUITexture>();
			Rect iconInset = iconTex.pixelInset;
			iconTex.pixelInset = new Rect(iconInset.width / -2f, iconInset.height / -2f, iconInset.width, iconInset.height);
			icon.transform.parent = panel.transform;

			int item = playerItems[n];
			string key = item.ToString();
			// Icon textures are cached by item number; a failed load or a blank texture name falls
			// back to NoInvTex.
			if(!inventoryData.aIconsTable.ContainsKey(key)){
				Texture2D loaded = Resources.Load("Inventory/" + Data.aObj[item, 2]) as Texture2D;
				if(loaded == null || Data.aObj[item, 2].Trim() == ""){
					loaded = Resources.Load("Inventory/NoInvTex") as Texture2D;
				}
				inventoryData.aIconsTable.Add(key, loaded);
			}
			iconTex.texture = inventoryData.aIconsTable[key];
			// The '!' prefix lets the next Set remove this icon.
			icon.name = "!" + item;
			icon.GetComponent<GUI_Inventar_Functions>().holdTime = invCloseHoldTime;
			inventoryData.aInventory.Add(icon);
		}

		if(state){
			panel.SetActive(true);
			closePanel.SetActive(true);
			CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Inv, true);
			return;
		}
		panel.SetActive(false);
		closePanel.SetActive(false);
	}
}
