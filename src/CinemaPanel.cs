/*
 * Moves a panel into view 200 units ahead of its ActiveCamera field and sets Data.cinema; Hide
 * clears the flag and parks the panel 12000 units right of MGS.ActiveCamera, which Start copies
 * from Data.MGS.
 */
using UnityEngine;

public class CinemaPanel : MonoBehaviour {

    public MainGameScript MGS;
    public GameObject ActiveCamera;

    // Use this for initialization
    void Start () {
        MGS = Data.MGS;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Show()
    {
        Data.cinema = true;
        gameObject.transform.position = new Vector3(ActiveCamera.transform.position.x, ActiveCamera.transform.position.y,ActiveCamera.transform.position.z+200); ;
    }

    public void Hide()
    {
        Data.cinema = false;
        gameObject.transform.position = new Vector3(MGS.ActiveCamera.transform.position.x + 12000f, gameObject.transform.position.y, 300);
    }


}
