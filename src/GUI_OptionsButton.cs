using UnityEngine;


/// <summary>
/// Opens the options panels and hides the in-game load/save panel when clicked. Update follows only
/// the first touch, so a second finger never changes the hover state.
/// </summary>
public class GUI_OptionsButton : MonoBehaviour {
	public int slotIndex;
	public string sName; //name of the item/character
	public bool over=false;
	public bool touchBeganHere=false;
	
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
			
			// While over is set, OnMouseOver is forwarded on every frame that has a touch, much as
			// the mouse hover event repeats.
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
			
			// Lifting the finger clears the hover state and sends exit only; this branch never
			// calls OnMouseUp itself.
			if(over==true&&touch.phase == TouchPhase.Ended){
				//The player lifts their finger from the touch button
				touchBeganHere = false;
				over = false; 
				OnMouseExit();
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
	}
	
	public void OnMouseUp () {
		//Mouse recognizes a click onto the GUI Element
			if (Data.blockMenuInput==false){
				if(highlighting){
					highlighting.Click();
					if(highlighting.clickSound){
						Data.MGS.interpreter.PlaySound(highlighting.clickSound);
					}
				}
			
				// GameObject.Find only returns active objects, so all three panels must be active
				// here or the GetComponent call throws.
				GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Hide();
				
				GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Show();
				
				GameObject.Find("PanelOptionsGUI").GetComponent<MenuOptionsPanel>().Show();
			}
	}
}
