/*
 * Base for localized objects. Start registers each one in LocalizationManager's permanent or
 * per-scene list, then calls LoadGraphic, which subclasses override.
 */
using UnityEngine;
 
public class LocaObject: MonoBehaviour {
	public bool isActive = true; 
    public string graphicName;
    public bool permanent;

    void Start ()
    {
        if(permanent)//used for objects that stay permanent throughout the game 
        {
            LocalizationManager.permanentObjects.Add(this);
        }
        else
        {
            LocalizationManager.objects.Add(this);
        }
        LoadGraphic();
	}
	void Update()
	{
	}
	 public virtual void LoadGraphic()
    {
	}
}
