using UnityEngine;

public class InputScript : MonoBehaviour {
    public EasyMenu_Menu menu;
    public EasyMenu_Menu.InitializeButton[] buttons;

    // Use this for initialization
	void Start ()
	{
        // Runs in Start, not Awake, so the menu's own Awake setup has already run before buttons
        // are added.
        menu.InitializeMenu(buttons);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

}
