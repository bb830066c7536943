/*
 * Sets over while the pointer hovers this collider, with tablet touch only while pressed, and
 * clears it on exit.
 */
using UnityEngine;

public class LargeInventoryPanel : MonoBehaviour {
	
	public bool over;

	public void Start () {
	
	}
	
	public void Update () {
	
	}
	
	public void OnMouseOver(){
		if(Input.GetMouseButton(0) || !Data.MGS.TabletTouchControl){
			over = true;
		}
	}
	
	public void OnMouseExit(){
		over = false;
	}
}
