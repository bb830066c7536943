/*
 * Turns a scene name into its row index in Data.aObj. Once the game script, inventory and
 * interpreter all report ready, it loads that scene through the interpreter exactly once.
 */
using UnityEngine;
using System.Collections;

public class MenuLoader_backup : MonoBehaviour
{


	public MainGameScript MGS;
	public Inventory inventory;
	public Interpreter interpreter;
	public string videoScene;
	public bool loaded;


	public void Start () 
	{
		for (int i=0; i<Data.aObj.Length/16; i++) //16 is size of internal entries array ; 1 is Name index
		{
			if (Data.aObj[i,1] == videoScene)
			{
				// If no row's name matches, videoScene keeps the name it was given; if several
				// rows match, the last one wins.
				videoScene = i.ToString();
			}
		}
		
		MGS = Data.MGS;
		inventory = GameObject.Find("PanelInventory").GetComponent<Inventory>();
		interpreter = GameObject.Find("PanelInventory").GetComponent<Interpreter>();

	}


	public void Update ()
	{

		if (MGS.ready && inventory.ready && interpreter.ready && loaded == false)
		{
			loaded = true;
			
			interpreter.LoadScene(videoScene);		
		}
	}

	public IEnumerator Level()
	{
		AsyncOperation async = Application.LoadLevelAsync("Game3");
		yield return async; //wait for it to finish
	}


}
