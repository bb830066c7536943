using UnityEngine;

public class InputScript : MonoBehaviour {
    public EasyMenu.Menu menu;
    public EasyMenu.Menu.InitializeButton[] buttons;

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
