/*
 * Swaps a GUITexture between a normal and a clicked image as the pointer presses over the button,
 * leaves it or releases, and keeps the state field in step with the image shown. Start fills in
 * the normal image from the texture already on the object when none was assigned, so later resets
 * have an image to restore. The other button scripts call Click after handling a release and read
 * clickSound to play the feedback sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GUI_Button_Feedback : MonoBehaviour
{
    public Texture2D normal;
    public Texture2D clicked;
    public State state = State.Normal;
    public bool isClicked = false;
	public AudioClip clickSound;
	public GameObject soundObject;

    public enum State
    {
        Normal,
        Clicked,
    }

    void Start()
    {
        if (normal == null)
        {
            normal = (Texture2D)GetComponent<GUITexture>().texture;
        }
    }
    public void Init()
    {
        state = State.Normal;
        if (normal != null)
        {
            GetComponent<GUITexture>().texture = normal;
        }
    }

    void Update()
    {
    }

	public void Over()
	{
	}

    public void OnMouseOver()
    {
        // A held touch or left mouse button counts as pressed, so a press that starts elsewhere
        // and is dragged onto the button still shows the clicked image.
        if( Input.touchCount > 0 || Input.GetMouseButton(0))
        {
            // Without a clicked image the state never leaves Normal, so the restoring branch below
            // has nothing to undo.
            if (state == State.Normal && clicked != null)
            {
                state = State.Clicked;
                GetComponent<GUITexture>().texture = clicked;
            }
        }
        else
        {
            if(state != State.Normal)
            {
                state = State.Normal;
                GetComponent<GUITexture>().texture = normal;
            }
        }
    }

	public void Exit()
	{
	}    
	
	public void OnMouseExit()
    {
        if (state == State.Clicked)
        {
            GetComponent<GUITexture>().texture = normal;
            state = State.Normal;
        }
}

    public void Click()
    {
        state = State.Normal;
        if (normal != null)
        {
            GetComponent<GUITexture>().texture = normal;
        }
    }

    /// <summary>
    /// The image is restored on every release, whatever the current state.
    /// </summary>
    public void OnMouseUp()
    {
                GetComponent<GUITexture>().texture = normal;
                state = State.Normal;
    }
}
