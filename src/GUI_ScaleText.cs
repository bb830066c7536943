/*
 * Places a GUIText label next to a scene object, scales its pixel offset by Data.scaleFactor and
 * sizes its font to the screen height, all once.
 */
using UnityEngine;


public class GUI_ScaleText : MonoBehaviour {

	public GameObject referenceObj;
	public bool refernceToObjInX = true;
	public bool refernceToObjInY = true;
	//Script for scaling a label to the scaleFactor
	public bool done;
	
	public void Start ()
	{
		// done keeps a second Start call from multiplying the offset and font size again.
		if (done) return;

		done = true;

			if(referenceObj != null)
		{
			Vector3 tempVector =  Camera.main.WorldToViewportPoint(referenceObj.transform.position);

			if(refernceToObjInX)
			{
				gameObject.transform.position =  new Vector3(tempVector.x, gameObject.transform.position.y,  gameObject.transform.position.z);
			}

			if(refernceToObjInY)
			{
				gameObject.transform.position =  new Vector3( gameObject.transform.position.x, tempVector.y,  gameObject.transform.position.z);
			}
			
	
		}
		
gameObject.GetComponent<GUIText>().pixelOffset = new Vector2(gameObject.GetComponent<GUIText>().pixelOffset.x * Data.scaleFactor,

gameObject.GetComponent<GUIText>().pixelOffset.y * Data.scaleFactor);
		

		if(gameObject.GetComponent<GUIText>().fontSize != 0)
		{
			// Font sizes are written for a 768-pixel-high screen, so size 30 on a 1080-pixel
			// screen becomes (int)(30/768*1080) = 42.
			gameObject.GetComponent<GUIText>().fontSize = (int)(gameObject.GetComponent<GUIText>().fontSize/768f * Screen.height);
		}else
		{
			// A font size of 0 counts as 20 at 768 pixels.
			gameObject.GetComponent<GUIText>().fontSize = (int)(20f/768f * Screen.height);
		}
		
	}
}
