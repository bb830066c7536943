/*
 * Swaps this object's renderer texture between a normal and a pressed image as the pointer hovers
 * over, presses and leaves its collider. The state field records which image is shown, so a swap
 * is written once per change rather than every frame. Init and Click force the normal image from
 * outside.
 */
using UnityEngine;

public class Plane_Button_Feedback : MonoBehaviour {

    public enum State { Normal, Clicked }

    public bool isClicked = false;

    public State state;

    public Texture2D normal;
    public Texture2D clicked;

    public AudioClip clickSound;
    public GameObject soundObject;

    public bool requestButton = false;

    // Use this for initialization
    void Start()
    {
        // Without an assigned normal texture, it is taken from a GUITexture on the same object, so
        // that component must be present then.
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
            GetComponent<Renderer>().material.mainTexture = normal;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Over()
    {

    }

    public void OnMouseOver()
    {
        // Any active touch counts as a press, as does a held left mouse button.
        if (Input.touchCount > 0 || Input.GetMouseButton(0))
        {
            // With no clicked texture assigned, the state stays Normal and the pressed look never
            // appears.
            if (state == State.Normal && clicked != null)
            {
                state = State.Clicked;
                GetComponent<Renderer>().material.mainTexture = clicked;
            }
        }
        else
        {
            if (state != State.Normal)
            {
                state = State.Normal;
                GetComponent<Renderer>().material.mainTexture = normal;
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
            GetComponent<Renderer>().material.mainTexture = normal;
            state = State.Normal;
        }
    }

    public void Click()
    {
        state = State.Normal;

        if (normal != null)
        {
            GetComponent<Renderer>().material.mainTexture = normal;
        }
    }

    public void OnMouseUp()
    {
        // Unlike Init and Click, this assigns normal without checking it for null.
        GetComponent<Renderer>().material.mainTexture = normal;
        state = State.Normal;
    }
}
