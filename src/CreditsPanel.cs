/*
 * Shows credits by moving the panel 200 units in front of MGS.ActiveCamera and playing
 * CreditsAnimation on plane; Update then waits for that animation to finish and reacts as if the
 * back button were released.
 */
using UnityEngine;

public class CreditsPanel : MonoBehaviour {
    public MainGameScript MGS;
    public GameObject plane;
    private bool checkEnd = false;
    public GameObject backButton;

    // Use this for initialization
    void Start () {
        MGS = Data.MGS;
        
    }
	
	// Update is called once per frame
	void Update () {
	    // checkEnd keeps this from firing before Show or after Hide; it is not cleared here, so
	    // OnMouseUp is called again each frame until Hide resets it.
	    if(checkEnd == true && !plane.GetComponent<Animation>().isPlaying)
        {
            backButton.GetComponent<GUI_M_BackButton>().OnMouseUp();
        }
	}

    public void Show()
    {
        gameObject.transform.position = new Vector3(MGS.ActiveCamera.transform.position.x, MGS.ActiveCamera.transform.position.y, MGS.ActiveCamera.transform.position.z + 200); ;
        plane.GetComponent<Animation>().Play("CreditsAnimation");
        checkEnd = true;
    }

    public void Hide()
    {
        gameObject.transform.position = new Vector3(MGS.ActiveCamera.transform.position.x + 12000f, gameObject.transform.position.y, 300);
        checkEnd = false;
        plane.GetComponent<Animation>().Stop("CreditsAnimation");
    }

}
