/*
 * Releasing the mouse here starts LoadData on the Loading object.
 */
using UnityEngine;

public class UpdateScreenPlay : MonoBehaviour
{
	public void OnMouseUp ()
	{
		 
		GameObject.Find("Loading").GetComponent<Loading>().StartCoroutine(GameObject.Find("Loading").GetComponent<Loading>().LoadData());
	}
}
