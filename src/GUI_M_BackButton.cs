/*
 * Closes the menu's open panels and brings back the main buttons. Update turns the first touch
 * into enter, over, release and exit calls against the button's GUITexture, sharing the over flag
 * with OnMouseUp, which also runs on a mouse release. A release is ignored while
 * Data.clickRecognized or Data.blockMenuInput is set.
 */
using UnityEngine;

public class GUI_M_BackButton : MonoBehaviour
{
	public bool over;

	public bool touchBeganHere;

	public MainGameScript MGS;

	public GameObject buttons;

	public GameObject backButton;

	public GameObject requester;

	public GameObject blackPlane;

	public GUI_Button_Feedback highlighting;

	public GameObject MoreGamesBtn;

	public void Start()
	{
		MGS = Data.MGS;
		if (gameObject.GetComponent<GUI_Button_Feedback>())
		{
			highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
		}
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
			// over is cleared before OnMouseUp runs, so the release counts only if the touch or
			// mouse position still hits the texture.
			if (over && touch.phase == TouchPhase.Ended)
			{
				touchBeganHere = false;
				over = false;
				OnMouseUp();
				OnMouseExit();
			}
			if (over)
			{
				// Moved touches are not checked, so a finger sliding off cancels only once it
				// holds still outside.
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
	}

	public void OnMouseEnter()
	{
	}

	public void OnMouseDown()
	{
	}

	public void OnMouseExit()
	{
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
		if (!Data.clickRecognized && !Data.blockMenuInput)
		{
			if (highlighting)
			{
				highlighting.Click();
				if (highlighting.clickSound)
				{
					MGS.interpreter.PlaySound(highlighting.clickSound);
				}
			}
			// Set before the panels close, so a repeated release is ignored by the check above.
			Data.clickRecognized = true;
			if (!LocalizationManager.chosenNotReadyLanguage)
			{
				// GameObject.Find returns only active objects, so each panel must be active here
				// or GetComponent runs on null.
				GameObject.Find("PanelCinema").GetComponent<CinemaPanel>().Hide();
				GameObject.Find("PanelCredits").GetComponent<CreditsPanel>().Hide();
				GameObject.Find("PanelMOptions").GetComponent<MenuOptionsPanel>().Hide();
				GameObject.Find("PanelMLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
				buttons.SetActive(true);
				gameObject.SetActive(false);
				MoreGamesBtn.SetActive(true);
				Data.SaveGameProperties();
			}
			else
			{
				print("Eine nicht heruntergeladene Sprache wurde gewählt. Laden sie sie herunter oder wählen sie ein andere.");
				// On this path the panels stay open and nothing is saved; the requester and black
				// plane are shown instead.
				requester.SetActive(true);
				blackPlane.SetActive(true);
			}
		}
	}
}
