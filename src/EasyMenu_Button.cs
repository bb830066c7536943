using UnityEngine;

/// <summary>
/// A button of an EasyMenu_Menu. A click takes its level out of play and runs Action. This base
/// Action is the level switch: it opens furtherButtons as the next level and brings its own level
/// back. Buttons with a task of their own derive from it and override Action.
/// </summary>
public class EasyMenu_Button : MonoBehaviour
{

	public EasyMenu_Menu menuScript;
	public int ownLevel;
	public string parameter;
	public EasyMenu_Menu.InitializeButton[] furtherButtons;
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
		menuScript.ClearLevelUpwards(ownLevel + 1);
		menuScript.AddLevel(furtherButtons);
		menuScript.ActivateLevel(ownLevel);
	}

}
