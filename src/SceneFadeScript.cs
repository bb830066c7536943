/*
 * Drives the fade animation on this object. show and hide play named clips, and they cross-fade
 * from a clip that is still playing instead of cutting it off.
 */
using UnityEngine;

public class SceneFadeScript : MonoBehaviour
{
    public MainGameScript MGS;

	// Use this for initialization
	public void Start ()
    {
        MGS = GameObject.Find("Main").GetComponent<MainGameScript>();
	}

    //Update is called once per frame
    public void Update()
    {
        
	}

    public void fade()
    {
        gameObject.GetComponent<Animation>().Play();
    }

    public void show()
    {
       
       
        // show uses the SceneFadeOut clip and hide uses SceneFadeIn; fade instead plays the
        // component's default clip.
        if (gameObject.GetComponent<Animation>().isPlaying)
        {
            gameObject.GetComponent<Animation>().CrossFade("SceneFadeOut");
        }
        else
        {
            gameObject.GetComponent<Animation>().Play("SceneFadeOut");
        }
    }

    public void hide()
    {
        if (gameObject.GetComponent<Animation>().isPlaying)
        {
            gameObject.GetComponent<Animation>().CrossFade("SceneFadeIn");
        }
        else
        {
            gameObject.GetComponent<Animation>().Play("SceneFadeIn");
        }
        

    }

}
