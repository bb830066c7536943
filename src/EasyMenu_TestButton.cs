using UnityEngine;

public class EasyMenu_TestButton: EasyMenu_Button 
{
	
	//this is a child class of EasyMenu_Button - it just overwrites its action. Every Button needs an action script so define one in its "action" method
	public GUIText bam;
	void Start()
	{

		//do your button initialisation stuff in here, if necessary		
		
	}

	void Update()
	{
		//in here go all the things you want your button to do again and again while it's on screen
		
	}


	public override void Action()
	{
		//here's the stuff that happens when you click on the button
		print("ButtonAusgabe: " + parameter);
		// Clears every menu level above this button's own before reactivating its level, so deeper
		// submenus opened earlier don't stay on screen.
		menuScript.ClearLevelUpwards(ownLevel + 1);
		menuScript.ActivateLevel(ownLevel);



	}
	
	
		
}
