/*
 * Starts play from a menu button, either on mouse release or when the first touch ends over its
 * GUITexture. Both go through OnMouseUp, which hides the button and sends an OnMouse action to the
 * inventory interpreter.
 */
using UnityEngine;

public class PortalButton : MonoBehaviour {
	
	//-----------------
	
	public void Start () {
		
	}
	
	//-----------------
	
	public void Update () {
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position)) {
				Data.MGS.playMode = true;
				OnMouseUp();
			}
		}
	}
	
	//-----------------
	
	public void OnMouseUp () {
		Data.menu = false;
		Data.MGS.playMode = true;
		gameObject.SetActive(false);
		if (!Data.MGS.fullScreen) Data.MGS.TooltipTopAlwaysVisible = true;
		// The object's name is the action number, so it must parse as an integer, such as "7";
		// otherwise int.Parse throws.
		GameObject.Find("PanelInventory").GetComponent<Interpreter>().SetAction(int.Parse(gameObject.name), (int)Enums.ActionTypes.OnMouse);
	}
}
