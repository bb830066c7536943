/*
 * Opens the load and save panel from the main menu. Update turns the first touch into enter, over,
 * release and exit calls on the GUITexture and drives the highlighting; OnMouseUp, also reached by
 * a mouse release, hides the more-apps enter button, plays the click feedback and swaps the main
 * buttons for the panel and the back button unless Data.blockMenuInput is set.
 */
using UnityEngine;

public class GUI_M_LoadButton : MonoBehaviour
{
	public bool over;

	public bool touchBeganHere;

	public MainGameScript MGS;

	public GameObject buttons;

	public GameObject backButton;

	public Touch touch;

	public GUI_Button_Feedback highlighting;

	public void Start()
	{
		if (gameObject.GetComponent<GUI_Button_Feedback>())
		{
			highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
		}
		MGS = Data.MGS;
	}

	public void Update()
	{
		if (Input.touchCount > 0)
		{
			// This local hides the touch field, so the field is written only inside OnMouseUp.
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
		if (highlighting && (Input.touchCount > 0 || Input.GetMouseButton(0)))
		{
			highlighting.Over();
		}
	}

	private void OnMouseEnter()
	{
	}

	private void OnMouseDown()
	{
	}

	public void OnMouseExit()
	{
		if (highlighting)
		{
			highlighting.Exit();
		}
	}

	public void OnMouseUp()
	{
		if (Input.touchCount > 0)
		{
			touch = Input.touches[0];
		}
		// With no active touch the field keeps the position from an earlier OnMouseUp, or its
		// default, alongside Input.mousePosition.
		if (!over && !gameObject.GetComponent<GUITexture>().HitTest(touch.position) && !gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			return;
		}
		if (!Data.blockMenuInput)
		{
			MoreAppsOverall.HideEnterButton();
			if (highlighting)
			{
				highlighting.Click();
				if (highlighting.clickSound)
				{
					MGS.interpreter.PlaySound(highlighting.clickSound);
				}
			}
			GameObject.Find("PanelMLoadSave").GetComponent<MenuLoadSavePanel>().Show();
			buttons.SetActive(false);
			backButton.SetActive(true);
		}
	}
}
