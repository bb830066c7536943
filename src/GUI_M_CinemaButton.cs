/*
 * Opens the cinema panel from the main menu, hiding the main buttons and showing the back button.
 * Update maps the first touch onto enter, over, release and exit calls against the GUITexture and
 * stores it in the touch field, which OnMouseUp then reuses; highlighting gives hover, exit and
 * click feedback.
 */
using UnityEngine;

public class GUI_M_CinemaButton : MonoBehaviour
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
			// Stored in the field, so a later OnMouseUp with no touch tests the last position seen
			// here.
			touch = Input.touches[0];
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
		// Hover highlighting shows only while a finger is down or the left mouse button is held.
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
		if (!over && !gameObject.GetComponent<GUITexture>().HitTest(touch.position) && !gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			return;
		}
		if (highlighting)
		{
			highlighting.Click();
			if (highlighting.clickSound)
			{
				MGS.interpreter.PlaySound(highlighting.clickSound);
			}
		}
		// GameObject.Find sees only active objects, so PanelCinema must be active for this call to
		// reach its CinemaPanel.
		GameObject.Find("PanelCinema").GetComponent<CinemaPanel>().Show();
		buttons.SetActive(false);
		backButton.SetActive(true);
		over = false;
	}
}
