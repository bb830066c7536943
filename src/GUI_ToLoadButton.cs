using UnityEngine;


/// <summary>
/// Opens the in-game load/save panel and hides the options panels. If a language not yet downloaded
/// is chosen, it shows the requester and blackPlane instead.
/// </summary>
public class GUI_ToLoadButton : MonoBehaviour {
	public int slotIndex;
	public string sName; //name of the item/character
	public bool over=false;
	public bool touchBeganHere=false;
	
	public GameObject requester;
	public GameObject blackPlane; //added, because we need to give an extra failsafe for the language download system, so that the load-menu isn't displayed, while the language request pops up
	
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
			
			// On touch the click is sent from here after over is cleared. OnMouseUp does not
			// depend on over.
			if(over==true&&touch.phase == TouchPhase.Ended){
				//The player lifts their finger from the touch button
				touchBeganHere = false;
				over = false; 
				OnMouseUp();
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
			if(Data.blockMenuInput == false &&  Data.clickRecognized == false){
				if(highlighting){
					highlighting.Click();
					if(highlighting.clickSound){
						Data.MGS.interpreter.PlaySound(highlighting.clickSound);
					}
				}
			
				{
					// Set before the branch, so the click counts as handled even when only the
					// language requester opens.
					Data.clickRecognized=true;
					if(LocalizationManager.chosenNotReadyLanguage == false)
					{
					GameObject.Find("PanelInGameLoadSave").GetComponent<MenuLoadSavePanel>().Show();
					
					GameObject.Find("PanelOptions").GetComponent<MenuOptionsPanel>().Hide();
					
					GameObject.Find("PanelOptionsGUI").GetComponent<MenuOptionsPanel>().Hide();
					}else
					{
					print("Eine nicht heruntergeladene Sprache wurde gewählt. Laden sie sie herunter oder wählen sie ein andere.");
						// requester and blackPlane must be assigned for this path.
						requester.SetActive(true);
						blackPlane.SetActive(true);
					}
				}
			}
		}
}
