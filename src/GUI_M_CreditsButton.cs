/*
 * Opens the credits panel from the main menu, hiding the main buttons and showing the back button.
 * Update turns the first touch into enter, over, release and exit calls on the GUITexture;
 * OnMouseUp, also reached by a mouse release, opens the panel only when the release is on the
 * button.
 */
using UnityEngine;

public class GUI_M_CreditsButton : MonoBehaviour
{
	public bool over;

	public bool touchBeganHere;

	public MainGameScript MGS;

	public GameObject buttons;

	public GameObject backButton;

	public void Start()
	{
		MGS = Data.MGS;
	}

	public void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (over)
			{
				OnMouseOver();
			}
			if (touch.phase == TouchPhase.Began && gameObject.GetComponent<GUITexture>().HitTest(touch.position))
			{
				over = true;
				touchBeganHere = true;
				OnMouseEnter();
			}
			if (over && touch.phase == TouchPhase.Ended)
			{
				touchBeganHere = false;
				over = false;
				OnMouseUp();
				OnMouseExit();
			}
			if (over)
			{
				if (touch.phase == TouchPhase.Stationary && !gameObject.GetComponent<GUITexture>().HitTest(touch.position))
				{
					over = false;
					touchBeganHere = false;
					OnMouseExit();
				}
			}
			else if (touch.phase == TouchPhase.Stationary && gameObject.GetComponent<GUITexture>().HitTest(touch.position))
			{
				over = true;
				OnMouseOver();
			}
		}
	}

	public void OnMouseOver()
	{
		// Any hover, by touch in Update or by mouse, sets over, which alone lets OnMouseUp pass
		// its position check.
		over = true;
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
		Touch touch = default(Touch);
		if (Input.touchCount > 0)
		{
			touch = Input.touches[0];
		}
		// With no touch, touch stays default and only Input.mousePosition can hit the texture.
		if (Data.blockMenuInput || !over && !gameObject.GetComponent<GUITexture>().HitTest(touch.position) && !gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			return;
		}
		// As in the other panel buttons, nothing opens while blockMenuInput is set.
		GameObject.Find("PanelCredits").GetComponent<CreditsPanel>().Show();
		buttons.SetActive(false);
		backButton.SetActive(true);
		over = false;
	}
}
