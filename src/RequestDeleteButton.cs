/*
 * Delete button of a save requester. It gives optional click feedback and sound, then flags the
 * click and forwards to SaveRequest.Delete on the requester.
 */
using UnityEngine;

public class RequestDeleteButton : MonoBehaviour {
	public GameObject requester;
	public GUI_Button_Feedback highlighting;

	//-----------------
	
	public void Start () {
		if (gameObject.GetComponent<GUI_Button_Feedback>()) {
			highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
		}
	}
	
	//-----------------
	
	public void Update () {
		
	}
	
	//-----------------
	
	public void OnMouseUp () {
		// Unity's boolean check on the component skips feedback when none was found in Start.
		if (highlighting) {
			highlighting.Click();
			if (highlighting.clickSound) {
				Data.MGS.interpreter.PlaySound(highlighting.clickSound);
			}
		}
		Data.clickRecognized = true;
		requester.GetComponent<SaveRequest>().Delete();
	}
}
