/*
 * Quits the application when the button is released on it. Update turns the first touch into
 * enter, over, release and exit calls on the GUITexture, and OnMouseUp, also reached by a mouse
 * release, quits when over is set or the touch or mouse position hits the texture.
 */
using UnityEngine;

public class GUI_M_QuitButton : MonoBehaviour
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
		Touch touch = default(Touch);
		if (Input.touchCount > 0)
		{
			touch = Input.touches[0];
		}
		// Application.Quit is ignored inside the Unity editor, so this only ends a built player.
		if (over || gameObject.GetComponent<GUITexture>().HitTest(touch.position) || gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			Application.Quit();
		}
	}
}
