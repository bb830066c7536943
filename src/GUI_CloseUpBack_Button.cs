/*
 * Invisible close-up back button that starts the inventory action numbered by its object name when
 * tapped. Start registers it as Data.closeUpButton. Update tracks the first touch and also runs a
 * short hold-off: while the menu is open the button is not free, and it becomes free again two
 * frames after the menu closes.
 */
using UnityEngine;
/**
* Sets backup for inventory for items of closeup (rear button - invisible). 
*/
public class GUI_CloseUpBack_Button : MonoBehaviour {

	public string sName;
	public bool over;
    public bool touchBeganHere;
    public bool free;
    public int counter;

    public void Start(){
        touchBeganHere = false;
        Data.closeUpButton = this;
    }
	
	public void Update () {
        if (Data.menu == true && free == true){
            free = false;
        }

        if (Data.menu == false && free == false)
        {
            // Counts Update calls since the menu closed: the first makes counter 1, the second
            // reaches 2, which sets free and resets counter to 0.
            counter++;
            if (counter >= 2)
            {
                free = true;
                counter = 0;
            }
        }
		// Read every frame, so a renamed object takes effect at once; int.Parse below needs the
		// name to be a number.
		sName = gameObject.name;
	
		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];

			if (over == true) {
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
				
				// As in OnMouseUp below, free keeps this from firing in the frames just after the
				// menu closes.
				if (Data.MGS.playMode == true && Data.clickRecognized == false && free == true && gameObject.GetComponent <GUITexture> ().enabled == true) {
					Data.clickRecognized = true;
					Data.MGS.startInvMouseAction (int.Parse(sName));

				}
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
     * Keep the touch marked as over.
     */
    public void OnMouseOver (){
		over = true;
	}
    /**
     * React to "Mouse enter" event.
     */
    public void OnMouseEnter (){
	}
    /**
     * React to "Mouse down" event.
     */
    public void OnMouseDown (){

	}
    /**
     * Reset marking object.
     */
    public void OnMouseExit (){
		over = false;
	}

	public void OnMouseUp (){
        // Uses the same checks as the touch path, plus over and a closed menu. clickRecognized is
        // set so no other button also acts on this click.
        if (Data.MGS.playMode == true && Data.clickRecognized == false && over == true && Data.menu == false && free == true && gameObject.GetComponent<GUITexture>().enabled == true)
        {
            Data.clickRecognized = true;
            Data.MGS.startInvMouseAction(int.Parse(sName));
        }
					

	}
}
