/*
 * Scrolls the PanelInventory Inventory while the pointer is held over the button, at most once per
 * delayTime seconds. Update counts timer down and grants the next scroll, and OnMouseOver uses it
 * up.
 */
using UnityEngine;

public class GUI_ScrollButton_Functions : MonoBehaviour {
	public string sName; //name of the item/character
	public bool over=false;
	public bool touchBeganHere=false;
	
	public int ScrollValue;
	
	public float timer;
	public float delayTime=0.5f;
	public bool scrollFree=false;
	
	public Inventory inventory=null;
	
	public GUI_Button_Feedback highlighting;
	
	public bool pageScroll;//if set true, the used scroll function is ScrollPage, else the usual Scroll
		
	public void Start () {
		touchBeganHere=false;
		// A leading "!" is cut from the name; sName becomes the index of the row whose column 1
		// matches, and the last match wins.
		if(this.name.Substring(0,1)=="!"){
		sName=this.name.Substring(1);
		}else{
		sName=this.name;
		}


		for (int i = 0; i < Data.aObj.Length/16; i++) {
			if(Data.aObj[i,1]==sName)
			{
				sName = i.ToString();
			}
		}

		inventory = GameObject.Find("PanelInventory").GetComponent<Inventory>();

		if(gameObject.GetComponent<GUI_Button_Feedback>())
		{
			highlighting = gameObject.GetComponent<GUI_Button_Feedback>();
		}
	}

	public void Update () {
		if(timer>0){
			timer-=Time.deltaTime;
		}else {if(timer>-1){timer=-1; scrollFree=true;}}
	}
	
	public void OnMouseOver () {
		if(scrollFree==true)
		{
			if(Input.touchCount>0||Input.GetMouseButton(0))
			{
				scrollFree=false;
				// With delayTime 0.5, a held press scrolls once and then about every half second.
				timer=delayTime;
				
					if(pageScroll)
					{
						inventory.ScrollPage(ScrollValue);
					}
					else
					{
						inventory.Scroll(ScrollValue);
					}
			}
		}
        
	}
	
	public void OnMouseEnter () {
		//mouse is over the GUI Element
	}
	
	public void OnMouseDown () {
		// A fresh press scrolls at once instead of waiting out the delay.
		timer=-1f;
		scrollFree=true;
		}
	
	public void OnMouseExit () {
	}
	
	public void OnMouseUp () {
		
	
	}
	public void Init () {
		if(highlighting){
			highlighting.Click();
		}
		
	}
}
