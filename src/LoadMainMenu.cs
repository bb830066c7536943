/*
 * Sets up the main menu on start. It looks up the shared panels and scripts, loads game properties
 * and localization, shows one episode button per unlocked progress entry, and opens the cinema
 * panel if asked. After a return from a game, it restores the object table from its backup and
 * empties the inventory and diary, then forces menu mode and hides the interface.
 */
using UnityEngine;

public class LoadMainMenu : MonoBehaviour
{
	public GameObject[] ButtonsArray;
	public GameObject buttons;
	public GameObject backButton;
	public GameObject cinemaPanel;
	public GameObject cinemaButton;
	public GameObject videoSlot;
	public GameObject toolTipPanel;
	public MainGameScript MGS;
	public Loading loadingScript;
	public Inventory inventory;
	public MenuDiaryPanel diaryPanel;

	public void Start()
	{
		cinemaButton.GetComponent<GUI_ScaleAndPosition_Advanced> ().AdjustGUI ();
		cinemaButton.SetActive (false);
		MGS = Data.MGS;
		toolTipPanel = GameObject.Find ("TooltipPanel");
		loadingScript = GameObject.Find("Loading").GetComponent<Loading>();
		inventory = GameObject.Find ("PanelInventory").GetComponent<Inventory>();
		diaryPanel = GameObject.Find ("PanelDiary").GetComponent<MenuDiaryPanel>();
		Data.LoadGameProperties(true);

		Data.UpdateLocaData ();

		// ButtonsArray[i] follows GameProgressArray[i + 1], so entry 0 is never read. Button 0
		// shows when entry 1 is true, and it also unlocks the cinema button.
		for (int i = 0; i < ButtonsArray.Length; i++)
		{
			if (Data.GameProgressArray [i + 1])
			{
				ButtonsArray [i].SetActive (true);
				if (i == 0) {
					cinemaButton.SetActive (true);  
					Data.cinemaAvailable = true;
				}
			}
			else
			{
				ButtonsArray [i].SetActive (false);
			}
		}

		// The flag is cleared on use, so the cinema panel opens on this one menu load only.
		if (Data.cinema)
		{
			Data.cinema = false;
			cinemaPanel.GetComponent<CinemaPanel> ().Show();
			buttons.SetActive (false);
			backButton.SetActive (true);
		}

		if (Data.wantsToMenu)
		{
			Data.wantsToMenu = false;

			// Restores the table as last loaded, discarding in-game changes.
			System.Array.Copy(Data.aObjBackUp, Data.aObj, Data.aObjBackUp.Length);
			
			inventory.ClearInvReal ();
			diaryPanel.CleanDiary(); // clean the diary
			Data.activeSwitchButton = -1;
		
		}
		if (MGS.currentPlayerIndex != 0)
		{
			MGS.currentPlayerIndex = 0;
		}
		if (MGS.interfacePanel.activeSelf)
		{
			MGS.InterfaceShow(false);
		}
		if (!Data.menu)
		{
			Data.menu = true;
		}
		if (!inventory.state)
		{
			inventory.state = true;
		}

		CData.interfaceManager.Hide (InterfaceManager_Base.HideStage.Everything);
	}
}
