/*
 * Turns touches on an inventory item texture into hover and use actions for the entry whose row in
 * Data.aObj matches this object's name. Start converts the name into that row index and keeps it
 * as a string in sName. Update follows the first touch, and the handlers pass the parsed index to
 * MainGameScript to highlight the item or start its inventory action.
 */
using UnityEngine;
/**
 * Object highlighting and inventory.
 */
public class GUI_Button_Functions : MonoBehaviour {

    public string sName;
    public bool over;
    public bool touchBeganHere;
    public GUI_Button_Feedback highlighting;


    /**
     * Manage highlighting.
     */
    public void Start() {

        touchBeganHere = false;

        // A leading exclamation mark is stripped, so names with or without it match the same row.
        if (gameObject.name.Substring(0, 1) == "!"){
            sName = gameObject.name.Substring(1);
        }else{
            sName = gameObject.name;
        }
        // aObj is two-dimensional and Length counts every cell, so dividing by 16 gives the row
        // count for 16 columns: 160 cells give 10 rows. A later matching row overwrites an earlier
        // one. With no match sName keeps the plain name, but the int.Parse calls below need a
        // number.
        for (int i = 0; i < Data.aObj.Length / 16; i++){
            if (Data.aObj[i,1] == sName){
                sName = i.ToString();
            }
        }

        if (gameObject.GetComponent<GUI_Button_Feedback>()){
            highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
        }
    }

    /**
     * Check Touch events.
     */
    public void Update () {
	
		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];

			if (over == true) {
				// Tests if the touch stayed over an hotspot
				OnMouseOver();

			}
		
			if (touch.phase == TouchPhase.Began && gameObject.GetComponent <GUITexture>().HitTest (touch.position)) {

                over = true;
                touchBeganHere = true;

                //Only for highlighting
                OnMouseEnter ();
			}

            // A release is ignored during a dialog or while the interpreter is not working. Only
            // tablet touch control turns the release into a use action, and over is cleared either
            // way.
            if (over == true && touch.phase == TouchPhase.Ended && Data.MGS.inDialogState == false && Data.interpreterWork == true){
                touchBeganHere = false;

                if (Data.MGS.TabletTouchControl == true)
                {
                    OnMouseUp();
                }

                OnMouseExit ();

			}


            if (over == true) {
				if (touch.phase == TouchPhase.Moved) {
					if (gameObject.GetComponent <GUITexture> ().HitTest (touch.position) == false) {
							over = false;
							touchBeganHere = false;

						// highlighting off
						OnMouseExit ();
							return;
					}
				}
			} else {
				if (touch.phase == TouchPhase.Moved) {
					if (gameObject.GetComponent <GUITexture> ().HitTest (touch.position) == true) {
						over = true;

						// highlighting back on
						OnMouseOver ();
					}
				}
			}
			
		}  
	}

    /**
     * React to "Mouse over" event
     */
    public void OnMouseOver (){
        if(Data.MGS.inDialogState == false){
            over = true;
            Data.MGS.setNewGuiMouseOver(int.Parse(sName));
        }
	}
    /**
     * React to "Mouse enter" event
     */
    public void OnMouseEnter (){
        if (Data.MGS.inDialogState == false){
            Data.MGS.setNewGuiMouseOver(int.Parse(sName));
        }
	}
    /**
     * React to "Mouse down" event
     */
    public void OnMouseDown (){

	}

    /**
     * React to "Mouse exit" event
     */
    public void OnMouseExit (){
		over = false;
	}
    /**
     * React to Touch lifted
     */
    public void OnMouseUp (){
        if (Data.clickRecognized == false && Data.MGS.inDialogState == false){
            if (highlighting){
                highlighting.Click();
                if (highlighting.clickSound){
                    Data.MGS.interpreter.PlaySound(highlighting.clickSound);
                }
            }

            // Marks the tap as handled, so other buttons that check clickRecognized skip the same
            // touch.
            Data.clickRecognized = true;
            over = false;

            Data.MGS.startInvMouseAction(int.Parse(sName));

            Data.MGS.playMode = false;
            Data.MGS.ResetGUIMouseOver();
        }
					

	}



}
