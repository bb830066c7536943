/*
 * Empty MonoBehaviour with only a parameterless constructor and no behaviour.
 */
using UnityEngine;

public class BatteryAndTime : MonoBehaviour {

	public BatteryAndTime() {
	}
}
