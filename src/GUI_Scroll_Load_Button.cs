using UnityEngine;


/// <summary>
/// Scrolls loadSavePanel by direction on a touch lift over the button or on mouse up. It has no
/// click feedback and no input block check.
/// </summary>
public class GUI_Scroll_Load_Button : MonoBehaviour {
	public string sName; //name of the item/character
	public bool over=false;
	public bool touchBeganHere=false;
	
	public int direction; //one for upwards, minus one for downwards
	public MenuLoadSavePanel loadSavePanel;
	
	public void Start ()
	{
	
		
	}
	
	
	public void Update () {
		if( Input.touchCount>0 )
		{
			Touch touch = Input.touches[0];
			
			{
				if(over==true)
				{
				 	OnMouseOver();
				}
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
			
			if(over==true&&touch.phase == TouchPhase.Ended){
				//The player lifts their finger from the touch button
				touchBeganHere = false;
				// The scroll fires on lift rather than on touch start, so one tap scrolls once.
				// Moving the finger off first cancels it.
				over = false;
				//if the action is a scroll, action will be triggered once up
				loadSavePanel.Scroll(direction);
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

			loadSavePanel.Scroll(direction);
	}
	
	/// <summary>
	/// Assigns the panel at runtime. obj must carry a MenuLoadSavePanel, otherwise Scroll later hits a
	/// null panel.
	/// </summary>
	public void setPanel (GameObject obj) {
	
		loadSavePanel = obj.GetComponent<MenuLoadSavePanel>();
	
	}
}
