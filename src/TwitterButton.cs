/*
 * A release on this button, by mouse or by a finished first touch that hits its texture, opens the
 * platform store page for this app when rateButton is set, and a fixed web address otherwise. Both
 * actions are skipped while Data.blockMenuInput is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TwitterButton : MonoBehaviour {
    public bool rateButton;

    // Use this for initialization
    public void Start () {

    }
	
	// Update is called once per frame
	public void Update () {

        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Ended)
            {
                if (gameObject.GetComponent<GUITexture>().HitTest(touch.position))
                {
                    Data.MGS.playMode = true;
                    OnMouseUp();
                }
            }
        }
    }

    public void OnMouseUp()
    {
        if (!Data.blockMenuInput && rateButton)
        {
            NativeFunctionsManager.OpenShopShowApp(Application.identifier);
        }
        else
        {
            if (!Data.blockMenuInput)
                Application.OpenURL("https://twitter.com/ExampleStudio");
        }
    }
}
