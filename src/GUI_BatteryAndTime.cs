using UnityEngine;
using System;
/**
 * Displays the current time of the device
 */
public class GUI_BatteryAndTime : MonoBehaviour {

	public Texture2D textures;
	public int currentBatteryStatus;
	public GUIText timeDisplay;

	private void Start(){
	}

    /**
     * Update Clock
     */
	private void Update(){
		// "hh" is a 12-hour clock with no AM/PM, so 14:05 shows as 02:05.
		timeDisplay.text = DateTime.Now.ToString ("hh:mm");
	}
}
