/*
 * Closes a requester. It plays the button's click feedback and sound when a GUI_Button_Feedback is
 * attached, marks the click as recognized, unblocks menu input, and deactivates both the requester
 * and its plane.
 */
using UnityEngine;

public class RequestBackButton : MonoBehaviour {
	public GameObject requester;
	public GameObject plane;
	public GUI_Button_Feedback highlighting;

	//-----------------
	
	public void Start () {
		// Feedback is optional; without it, OnMouseUp skips the click and the sound.
		if (gameObject.GetComponent<GUI_Button_Feedback>()) {
			highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
		}
	}
	
	//-----------------
	
	public void Update () {
		
	}
	
	//-----------------
	
	public void OnMouseUp () {
		if (highlighting) {
			highlighting.Click();
			if (highlighting.clickSound) {
				Data.MGS.interpreter.PlaySound(highlighting.clickSound);
			}
		}
		Data.clickRecognized = true;
		Data.blockMenuInput = false;
		requester.SetActive(false);
		plane.SetActive(false);
	}
}
