/*
 * Aligns a GUITexture button with a scene object at start and scales its pixel inset by the shared
 * Data.scaleFactor.
 */
using UnityEngine;


public class GUI_Scale : MonoBehaviour {

	public GameObject referenceObj;
	public bool refernceToObjInX = true;
	public bool refernceToObjInY = true;
	//Script for scaling a button to the scaleFactor
	
	public void Start ()
	{
	
		if(referenceObj != null)
		{
			// Viewport coordinates run from 0 to 1 across the screen, the space a GUITexture's
			// position uses, so x or y can be copied directly.
			Vector3 tempVector =  Camera.main.WorldToViewportPoint(referenceObj.transform.position);

			if(refernceToObjInX)
			{
				gameObject.transform.position =  new Vector3(tempVector.x, gameObject.transform.position.y,  gameObject.transform.position.z);
			}

			if(refernceToObjInY)
			{
				gameObject.transform.position =  new Vector3(gameObject.transform.position.x, tempVector.y,  gameObject.transform.position.z);
			}
			
	
		}
		// An inset of (10, 20, 100, 50) with scaleFactor 1.5 becomes (15, 30, 150, 75), and each
		// run multiplies again.
		gameObject.GetComponent<GUITexture>().pixelInset = new Rect(gameObject.GetComponent<GUITexture>().pixelInset.x * Data.scaleFactor,
		
		gameObject.GetComponent<GUITexture>().pixelInset.y * Data.scaleFactor,
		gameObject.GetComponent<GUITexture>().pixelInset.width * Data.scaleFactor,
		gameObject.GetComponent<GUITexture>().pixelInset.height * Data.scaleFactor);
	}
	

}
