using UnityEngine;
/**
 * Back to previous menu button (Options, Languages).
 */
public class GUI_BackToMenuButton : MonoBehaviour {

    public int slotIndex;
    public string sName;
    public bool over;
    public bool touchBeganHere;
    
	public void Start () {
	}
    /**
     * Check Touch events
     */
    public void Update () {
	
		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];

			if (over == true) {
				// The touch handling mirrors the other buttons; only OnMouseUp does anything here.
				OnMouseOver();

			}
		
			if (touch.phase == TouchPhase.Began && gameObject.GetComponent <GUITexture>().HitTest (touch.position)) {
				over = true;
				touchBeganHere = true;
				OnMouseEnter ();
			}

			if (over == true && touch.phase == TouchPhase.Ended) {
				touchBeganHere = false;
				over = false;
				OnMouseUp ();
				OnMouseExit ();
			}

			if (over == true) {
				if (touch.phase == TouchPhase.Moved) {
					if (gameObject.GetComponent <GUITexture> ().HitTest (touch.position) == false) {
							over = false;
							touchBeganHere = false;
							OnMouseExit ();
							return;
					}
				}
			} else {
				if (touch.phase == TouchPhase.Moved) {
					if (gameObject.GetComponent <GUITexture> ().HitTest (touch.position) == true) {
						over = true;
						OnMouseOver ();
					}
				}
			}
			
		}  


	}

    /**
     * React to "Mouse over" event.
     */
    public void OnMouseOver (){

	}
    /**
     * React to "Mouse Enter" event.
     */
    public void OnMouseEnter (){

	}
    /**
     * React to "Mouse down" event.
     */
    public void OnMouseDown (){

	}
    /**
     * React to "Mouse exit" event.
     */
    public void OnMouseExit (){

	}
    /**
     * React to Touch lifted.
     */
    public void OnMouseUp (){
		// Needs both panels to be active, since GameObject.Find does not see inactive objects.
		// Input on the main game object is blocked while the load/save panel is shown.
		GameObject.Find ("PanelLoadSave").GetComponent<MenuLoadSavePanel>().Show();
		GameObject.Find ("PanelOptions").GetComponent<OptionsPanel>().Hide();
        Data.MGS.blockInput = true;
	}
}
