/*
 * Steps the music or sound level on a menu bar when released: optionIndex 0 and 1 lower and raise
 * Data.musicStrength, 2 and 3 lower and raise Data.soundStrength, each by one within 0 to 5, then
 * the bar mask is repositioned and MGS reloads the options.
 */
using UnityEngine;

public class GUI_M_BarButton : MonoBehaviour
{
	public bool over;

	public bool touchBeganHere;

	public int optionIndex;

	public GameObject mask;

	public Plane_Button_Feedback highlighting;

	public void Start()
	{
		if (gameObject.GetComponent<Plane_Button_Feedback>())
		{
			highlighting = gameObject.GetComponent<Plane_Button_Feedback>();
		}
	}

	private void Update()
	{
	}

	private void OnMouseOver()
	{
	}

	private void OnMouseEnter()
	{
	}

	private void OnMouseDown()
	{
	}

	private void OnMouseExit()
	{
	}

	public void OnMouseUp()
	{
		if (!Data.blockMenuInput)
		{
			if (highlighting)
			{
				highlighting.Click();
				if (highlighting.clickSound)
				{
					Data.MGS.interpreter.PlaySound(highlighting.clickSound);
				}
			}
			switch (optionIndex)
			{
			case 0:
				// Each step checks the bound first, so music at 0 with index 0, or at 5 with index
				// 1, stays unchanged.
				if (Data.musicStrength > 0f)
				{
					Data.musicStrength -= 1f;
				}
				break;
			case 1:
				if (Data.musicStrength < 5f)
				{
					Data.musicStrength += 1f;
				}
				break;
			case 2:
				if (Data.soundStrength > 0f)
				{
					Data.soundStrength -= 1f;
				}
				break;
			case 3:
				if (Data.soundStrength < 5f)
				{
					Data.soundStrength += 1f;
				}
				break;
			}
			mask.GetComponent<GUI_Bar>().computePosition();
			Data.MGS.LoadOptions();
		}
	}
}
