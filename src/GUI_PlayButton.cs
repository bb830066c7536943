using UnityEngine;


/// <summary>
/// Resumes the game through Data.MGS.DePause when clicked.
/// </summary>
public class GUI_PlayButton : MonoBehaviour {
	public int slotIndex;
	public string sName; //name of the item/character
	public bool over=false;
	public bool touchBeganHere=false;
	
	public int diaryIndex;
	
	public GUI_Button_Feedback highlighting;
		
	public void Start () {
		if(gameObject.GetComponent<GUI_Button_Feedback>())
		{
			highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
		}
	}
	
	
	public void Update () {
		if( Input.touchCount>0 )
		{
			Touch touch = Input.touches[0];
			
			if(over==true)
				{
				 	OnMouseOver();
				}
			
			if(touch.phase == TouchPhase.Began){
				if(gameObject.GetComponent<GUITexture>().HitTest( touch.position ))
				{
				//The player pushes their finger into the touch button
				over = true;
				touchBeganHere = true;
				OnMouseEnter();
				}
			}
			
			// A touch release clears the state but calls neither OnMouseUp nor OnMouseExit.
			if(over==true&&touch.phase == TouchPhase.Ended){
				//The player lifts their finger from the touch button
				touchBeganHere = false;
				over = false; 
			}
			
			if(over==true){
				if(touch.phase == TouchPhase.Moved&&!gameObject.GetComponent<GUITexture>().HitTest( touch.position )){
				//The player has pushed their finger into the touch button, but moved it away without lifting it
				over = false;
				touchBeganHere = false;
				OnMouseExit();
				return;
				}
			}else if(touch.phase == TouchPhase.Moved&&gameObject.GetComponent<GUITexture>().HitTest( touch.position ))
			{
				//The touch move into the button
				over = true;
				OnMouseOver();
				
			}
		}
	}
	
	
	public void OnMouseOver () {
	}
	
	public void OnMouseEnter () {
		//mouse is over the GUI Element
		
	}
	
	public void OnMouseDown () {
		
	}
	
	public void OnMouseExit () {
		over=false;
	}
	
	/// <summary>
	/// This runs without checking Data.blockMenuInput or Data.clickRecognized.
	/// </summary>
	public void OnMouseUp () {
		//Mouse recognizes a click onto the GUI Element
		if(highlighting){
				highlighting.Click();
				if(highlighting.clickSound){
					Data.MGS.interpreter.PlaySound(highlighting.clickSound);
				}
			}
	
		Data.MGS.DePause();
		// Set after resuming, so handlers that test Data.clickRecognized ignore input while it
		// stays set.
		Data.clickRecognized=true;
	}
}
