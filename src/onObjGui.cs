/*
 * Turns the first touch into mouse-style over, exit and down calls on a GUITexture object, using
 * HitTest and the over flag to track whether the finger is inside. Hover moves the object named
 * hand along x, and a press toggles the object named auge along x.
 */
using UnityEngine;

public class onObjGUI : MonoBehaviour
{
    public string sName;
    public GameObject go;
    public bool over;
    public void Start()
    {
        // A leading ! is dropped from the display name, so "!Play" gives sName "Play".
        if(this.name.Substring(0,1)=="!"){
            this.sName=this.name.Substring(1);
        }else{
            this.sName=this.name;
        }
    }
    public void Update()
    {
        if(Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            // A touch that begins inside calls only OnMouseDown and leaves over unchanged.
            if(touch.phase == TouchPhase.Began && ((GUITexture)gameObject.GetComponent("GUITexture")).HitTest(touch.position)){
                this.OnMouseDown();
            }else if(this.over==true){
                // && binds tighter than ||, so a cancelled touch ends the hover wherever it is.
                if(touch.phase == TouchPhase.Moved && !((GUITexture)gameObject.GetComponent("GUITexture")).HitTest(touch.position) || touch.phase==TouchPhase.Canceled){
                    this.over=false;
                    this.OnMouseExit();
                }
            }else{
                if(touch.phase == TouchPhase.Moved && ((GUITexture)gameObject.GetComponent("GUITexture")).HitTest(touch.position)){
                        this.over=true;
                        this.OnMouseOver();
                }
            }
        }
    }

    public void OnMouseOver()
    {
        print("OnMouseOver = "+this.sName);
        go=GameObject.Find("hand").gameObject; 
        go.transform.position=new Vector3(0.9F, go.transform.position.y, go.transform.position.z);
    }

    public void OnMouseExit()
	{
        print("OnMouseExit = "+this.sName);
        go=GameObject.Find("hand").gameObject; 
        go.transform.position=new Vector3(0.6F, go.transform.position.y, go.transform.position.z);
    }

    public void OnMouseDown()
    {
        print("OnMouseDown = "+this.sName);
        go=GameObject.Find("auge").gameObject;
        // Each press toggles x, so 0.5 goes to 0 and any other value goes to 0.5.
        if(go.transform.position.x==0.5){
            go.transform.position=new Vector3(0, go.transform.position.y, go.transform.position.z);
        }else{
            go.transform.position=new Vector3(0.5F, go.transform.position.y, go.transform.position.z);
        }
    }
}
