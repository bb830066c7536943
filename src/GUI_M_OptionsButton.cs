/*
 * Opens the options panel from the main menu. Update turns the first touch into enter, over,
 * release and exit calls on the GUITexture and drives the highlighting; OnMouseUp, also reached by
 * a mouse release, checks the release position, then, unless Data.blockMenuInput is set, hides the
 * more-apps enter button, plays the click feedback and replaces the main buttons with the panel
 * and the back button.
 */
using UnityEngine;

public class GUI_M_OptionsButton : MonoBehaviour
{
	public int slotIndex;

	public string sName;

	public bool over;

	public bool touchBeganHere;

	public GameObject buttons;

	public GameObject backButton;

	public GUI_Button_Feedback highlighting;

	public MainGameScript MGS;

	public GameObject MoreGamesBtn;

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
				// over is already false here, so OnMouseUp accepts the release only if the touch
				// or mouse position still hits the texture.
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
		// Hover highlighting needs a finger down or the left mouse button held, so plain mouse
		// hovering shows nothing.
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
		Touch touch = default(Touch);
		if (Input.touchCount > 0)
		{
			touch = Input.touches[0];
		}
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
			GameObject.Find("PanelMOptions").GetComponent<MenuOptionsPanel>().Show();
			buttons.SetActive(false);
			backButton.SetActive(true);
			// Cleared only on the accepted path; a blocked release leaves over as it was.
			over = false;
		}
	}
}
