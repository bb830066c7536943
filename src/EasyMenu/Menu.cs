using UnityEngine;
using System.Collections.Generic;

namespace EasyMenu
{
	/// <summary>
	/// A menu of button levels (the screenplay's command setMenu, and InputScript). Level 0 holds
	/// the buttons it was initialized with; a level switch button opens its further buttons as the
	/// next level, to the right of its own, and a script button closes the menu and runs the script
	/// of its screenplay row (parameter). Each button is a copy of buttonPrefab: a
	/// GUIText with an EasyMenu_Button script, named by its caption. A level whose button was
	/// clicked takes no clicks until it is activated again.
	/// </summary>
	public class Menu : MonoBehaviour
	{

		[System.Serializable]
		public class InitializeButton
		{
			public string text;
			public string parameter;
			public bool isLevelSwitchButton;
			public InitializeButton[] furtherButtons;
		}

		public static Menu instance;

		public GameObject buttonPrefab;
		// Screen position (0..1) of the first button and the step to the next level and the next button.
		public Vector2 startPosition = new Vector2(0.1f, 0.9f);
		public Vector2 spacing = new Vector2(0.25f, 0.08f);

		List<List<EasyMenu_Button>> levels = new List<List<EasyMenu_Button>>();

		void Awake()
		{
			instance = this;
		}

		public void InitializeMenu(InitializeButton[] buttons)
		{
			ClearLevelUpwards(0);
			AddLevel(buttons);
		}

		public void AddLevel(InitializeButton[] buttons)
		{
			int level = levels.Count;
			List<EasyMenu_Button> scripts = new List<EasyMenu_Button>();
			for (int i = 0; i < buttons.Length; i++)
			{
				GameObject go = Instantiate<GameObject>(buttonPrefab);
				go.name = buttons[i].text;
				go.transform.parent = transform;
				go.transform.position = new Vector3(startPosition.x + level * spacing.x, startPosition.y - i * spacing.y, 0f);
				go.GetComponent<GUIText>().text = buttons[i].text;
				EasyMenu_Button script = go.GetComponent<EasyMenu_Button>();
				script.menuScript = this;
				script.ownLevel = level;
				script.parameter = buttons[i].parameter;
				script.isLevelSwitchButton = buttons[i].isLevelSwitchButton;
				script.furtherButtons = buttons[i].furtherButtons;
				scripts.Add(script);
			}
			levels.Add(scripts);
		}

		public void ClearLevelUpwards(int level)
		{
			while (levels.Count > level)
			{
				foreach (EasyMenu_Button b in levels[levels.Count - 1])
				{
					Destroy(b.gameObject);
				}
				levels.RemoveAt(levels.Count - 1);
			}
		}

		public void ActivateLevel(int level)
		{
			foreach (EasyMenu_Button b in levels[level])
			{
				b.active = true;
			}
		}

		public void DeactivateLevel(int level)
		{
			foreach (EasyMenu_Button b in levels[level])
			{
				b.active = false;
			}
		}

		/// <summary>
		/// Closes the menu and runs the use script (column 13) of the button's screenplay row.
		/// </summary>
		public void RunScript(string parameter)
		{
			ClearLevelUpwards(0);
			Data.MGS.interpreter.SetAction(int.Parse(parameter), (int)Enums.ActionTypes.OnMouse);
		}

	}
}
