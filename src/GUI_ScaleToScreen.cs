/*
 * Sizes a GUITexture to fractions of the screen at start and keeps its inset origin, so
 * widthFactor 0.5 on 1024 pixels gives 512.
 */
using UnityEngine;

public class GUI_ScaleToScreen : MonoBehaviour {
	public float heightFactor;
	public float widthFactor;
	
	public void Start ()
	{
		gameObject.GetComponent<GUITexture>().pixelInset = new Rect(

		gameObject.GetComponent<GUITexture>().pixelInset.x,
		
		gameObject.GetComponent<GUITexture>().pixelInset.y,
		Screen.width * widthFactor,
		Screen.height * heightFactor);
	}
	

}
