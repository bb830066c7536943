/*
 * Shows a panel 200 units in front of the active camera and hides it by moving it 12000 units to
 * the camera's right; scrollIndex restarts at 0 on each Show.
 */
using UnityEngine;

public class OptionsPanel : MonoBehaviour {
	public int scrollIndex;

	//---------------------------------------
	
	public void Start () {
		
	}
	
	//---------------------------------------
	
	public void Update () {

	}
	
	//---------------------------------------
	
	public void Show () {
		scrollIndex = 0;
		print (Data.MGS.ActiveCamera.transform.position.z);
		gameObject.transform.position = new Vector3(Data.MGS.ActiveCamera.transform.position.x, Data.MGS.ActiveCamera.transform.position.y, Data.MGS.ActiveCamera.transform.position.z + 200);
	}
	
	//---------------------------------------
	
	public void Hide () {
		// The panel stays active while hidden; only its x and z change, and its y is kept.
		gameObject.transform.position = new Vector3(Data.MGS.ActiveCamera.transform.position.x + 12000, gameObject.transform.position.y, 300);
	}
}
