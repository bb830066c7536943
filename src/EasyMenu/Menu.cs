using UnityEngine;
using System.Collections.Generic;

namespace EasyMenu
{
	/// <summary>
	/// The screenplay's button menu (command setMenu). Level 0 holds the buttons it was initialized
	/// with; a level switch button opens its further buttons as the next level, to the right of its
	/// own, and a script button closes the menu and runs the script of its screenplay row
	/// (parameter). Each button is a copy of buttonPrefab, a GUIText.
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

		List<InitializeButton[]> levels = new List<InitializeButton[]>();
		List<GUIText[]> levelTexts = new List<GUIText[]>();

		void Awake()
		{
			instance = this;
		}

		void Update()
		{
			if (Input.GetMouseButtonUp(0))
			{
				for (int level = 0; level < levelTexts.Count; level++)
				{
					for (int i = 0; i < levelTexts[level].Length; i++)
					{
						if (levelTexts[level][i].HitTest(Input.mousePosition))
						{
							Click(levels[level][i], level);
							return;
						}
					}
				}
			}
		}

		public void InitializeMenu(InitializeButton[] buttons)
		{
			ClearLevelUpwards(0);
			AddLevel(buttons);
		}

		void AddLevel(InitializeButton[] buttons)
		{
			int level = levels.Count;
			GUIText[] texts = new GUIText[buttons.Length];
			for (int i = 0; i < buttons.Length; i++)
			{
				GameObject go = Instantiate<GameObject>(buttonPrefab);
				go.transform.parent = transform;
				go.transform.position = new Vector3(startPosition.x + level * spacing.x, startPosition.y - i * spacing.y, 0f);
				texts[i] = go.GetComponent<GUIText>();
				texts[i].text = buttons[i].text;
			}
			levels.Add(buttons);
			levelTexts.Add(texts);
		}

		void ClearLevelUpwards(int level)
		{
			while (levels.Count > level)
			{
				foreach (GUIText t in levelTexts[levels.Count - 1])
				{
					Destroy(t.gameObject);
				}
				levels.RemoveAt(levels.Count - 1);
				levelTexts.RemoveAt(levelTexts.Count - 1);
			}
		}

		void Click(InitializeButton button, int level)
		{
			if (button.isLevelSwitchButton)
			{
				ClearLevelUpwards(level + 1);
				AddLevel(button.furtherButtons);
			}
			else
			{
				ClearLevelUpwards(0);
				Data.MGS.interpreter.SetAction(int.Parse(button.parameter), (int)Enums.ActionTypes.OnMouse);
			}
		}

	}
}
