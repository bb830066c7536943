using UnityEngine;

/// <summary>
/// Continues the current video on a tap or mouse up, with click feedback.
/// </summary>
public class GUI_VideoContinueButton : MonoBehaviour {
	
	public bool over = false; //Value for detecting if there is a possible click.
	public bool touchBeganHere=false; //Value for detecting if there is a movement of the last touch.
	public string sName; //name of the item/character

	public GUI_Button_Feedback highlighting;

	public void Start ()
	{
		if(gameObject.GetComponent<GUI_Button_Feedback>())
		{
			highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
		}
			
	}
	
	
	public void Update () {
	//Update tests for GUI-Interactions. This only works for Touch-Interactions. Mouse Interactions are working in the 
	//methods below. 
		if( Input.touchCount>0 )
		{
			Touch touch = Input.touches[0];
			
			if(touch.phase == TouchPhase.Began){
				
				if(gameObject.GetComponent<GUITexture>().HitTest( touch.position ))
				{
				
				//The player pushes their finger into the touch button
				over = true;
				touchBeganHere = true;

				}
			}
			
			// A touch lift calls OnMouseUp directly. The mouse path relies on the engine's
			// OnMouseUp.
			if(over==true&&touch.phase == TouchPhase.Ended){
				//The player lifts their finger from the touch button
				touchBeganHere = false;
				over = false;
				OnMouseUp();
			}
			
			if(over==true){
				// Sliding off cancels the press with no exit callback, so lifting afterwards sends
				// no click.
				if(touch.phase == TouchPhase.Moved&&!gameObject.GetComponent<GUITexture>().HitTest( touch.position )){
				//The player has pushed their finger into the touch button, but moved it away without lifting it
				over = false;
				touchBeganHere = false;
				
				return;
				}
			}else if(touch.phase == TouchPhase.Moved&&gameObject.GetComponent<GUITexture>().HitTest( touch.position ))
			{
				//The touch move into the button
				over = true;

			}
		}
	}
	
	
	

	
	public void OnMouseOver () {
	//Placeholder Method for supporting non-touch platforms.	
	}
	
	public void OnMouseEnter () {
		//mouse is over the GUI Element
		
	}
	
	public void OnMouseDown () {
	//Placeholder Method for supporting non-touch platforms.
	}
	
	public void OnMouseExit () {
	//Placeholder Method for supporting non-touch platforms.
	   
		
	}
	
	/// <summary>
	/// Runs without checking Data.blockMenuInput or Data.clickRecognized. It then sets
	/// Data.clickRecognized so handlers that test it ignore this click.
	/// </summary>
	public void OnMouseUp () {
		//Mouse recognizes a click onto the GUI Element
			if(highlighting){
				highlighting.Click();
				if(highlighting.clickSound){
					Data.MGS.interpreter.PlaySound(highlighting.clickSound);
				}
			}

			Data.clickRecognized=true;
			
			Data.MGS.continueVideo();
	}
}
