using UnityEngine;

/// <summary>
/// Keeps Data.scrollTrigger set while the button is held. Release, sliding off or a mouse exit
/// clears it.
/// </summary>
public class GUI_SwipeToggleButton : MonoBehaviour {
	public int slotIndex;
	public string sName; //name of the item/character
	public bool over=false;
	public bool touchBeganHere=false;
	
	public GUI_Button_Feedback highlighting;
		
	public void Start () {
		
		if(name.Substring(0,1)=="!"){
		sName=name.Substring(1);
		}else{
		sName=name;
		
		}

		for (int i = 0; i < Data.aObj.Length/16; i++) {
			if(Data.aObj[i,1]==sName)
			{
				sName = i.ToString();
			}
		}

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
				// Touch start sets the trigger directly, without going through OnMouseEnter.
				Data.scrollTrigger = true;
				}
			}
			
			// Exit also clears over, so nothing is forwarded after the lift.
			if(over==true&&touch.phase == TouchPhase.Ended){
				//The player lifts their finger from the touch button
				touchBeganHere = false;
				Exit();
			}
			
			if(over==true){
				if(touch.phase == TouchPhase.Moved&&!gameObject.GetComponent<GUITexture>().HitTest( touch.position )){
				//The player has pushed their finger into the touch button, but moved it away without lifting it
				over = false;
				touchBeganHere = false;
				Exit();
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
	public void Exit () {
			Data.scrollTrigger = false;
			over = false;
	}
	
	/// <summary>
	/// With TabletTouchControl off, a held left button sets the trigger and returns, and a released
	/// button clears it.
	/// </summary>
	public void OnMouseOver () {
		over = true;
		if(Data.MGS.TabletTouchControl==false)
		{	if(Input.GetMouseButton(0))
			{
				Data.scrollTrigger = true;
			return;
			}
		if(Input.GetMouseButtonUp(0))
			{
				Data.scrollTrigger = false;
			}
		}
	}
	
	public void OnMouseDown () {
	
		}
	
	/// <summary>
	/// In touch mode Update handles leaving, so this exit event is ignored there.
	/// </summary>
	public void OnMouseExit () {
	    if(Data.MGS.TabletTouchControl==false)
		{
			Exit();
		}
	}
}
