using UnityEngine;

/// <summary>
/// A button of an EasyMenu.Menu. A click takes its level out of play and runs Action. The base
/// Action of a level switch button opens furtherButtons as the next level and brings its own
/// level back; that of any other button runs its script through the menu. Buttons with a task of
/// their own derive from it and override Action.
/// </summary>
public class EasyMenu_Button : MonoBehaviour
{

	public EasyMenu.Menu menuScript;
	public int ownLevel;
	public string parameter;
	public bool isLevelSwitchButton;
	public EasyMenu.Menu.InitializeButton[] furtherButtons;
	public bool active = true;

	public void OnMouseUp()
	{
		if (!active)
		{
			return;
		}
		menuScript.DeactivateLevel(ownLevel);
		Action();
	}

	public virtual void Action()
	{
		if (!isLevelSwitchButton)
		{
			menuScript.RunScript(parameter);
			return;
		}
		menuScript.ClearLevelUpwards(ownLevel + 1);
		menuScript.AddLevel(furtherButtons);
		menuScript.ActivateLevel(ownLevel);
	}

}
