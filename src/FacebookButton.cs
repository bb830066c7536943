using UnityEngine;
/**
 * Button that opens the web page set in url.
 */
public class FacebookButton : MonoBehaviour {

    public MainGameScript MGS;
    public string url;

    // Use this for initialization
    public void Start () {

        MGS = Data.MGS;

	}
	
	// Update is called once per frame
	public void Update (){
		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];

			// Only a touch that ends on this texture counts, and playMode is set before the link
			// is opened.
			if (touch.phase == TouchPhase.Ended && gameObject.GetComponent <GUITexture>().HitTest (touch.position)) {

				MGS.playMode = true;

				OnMouseUp ();
			}
		}
	}

    /**
     * Open website
     */
	public void OnMouseUp (){

		// The link is ignored while a click is already being handled or while menu input is
		// blocked.
		if(Data.clickRecognized==false && Data.blockMenuInput==false){
			Application.OpenURL(url);
		}
		
	}


}
