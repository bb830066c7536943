/*
 * Touch button that swaps its GUITexture by state and reports mouse events to a ParentTouchButton.
 * Entering with the left button held highlights it and reports the hover, pressing does the same,
 * and leaving sets Pending and reports the exit.
 */
using UnityEngine;

public class TouchButton : MonoBehaviour {
	public enum State {Off = 0,InActive = 1,Highlight = 2,Active = 3,Special=4,Pending=5};
	public Texture2D texture_normal;
	public Texture2D texture_active;
	public Texture2D texture_highlight;
	public State state;

	public bool over = false;

	public ParentTouchButton parent;
	int index;
	
	public void Start() {
	}
	
	public void Set(int _index, TouchButton parentButton) {
		// The cast throws if parentButton is a TouchButton that is not a ParentTouchButton.
		parent = (ParentTouchButton)parentButton;
		index=_index;
	}
	
	public void Initialize() {
		
	}
	
	public void Update() {

	}
	
	public void OnMouseEnter() {
		if(Input.GetMouseButton(0)) {
			SetState(State.Highlight);
			ActionMouseOver();
		}
	}
	public void OnMouseExit() {
		// SetState has no case for Pending, so only the state field changes and the texture stays
		// as it was.
		SetState(State.Pending);
		parent.ReportMouseExit();
	}
	
	public void OnMouseDown() {
		OnMouseEnter();
	}

	public void ReportMouseExit() {}
	public void ReportClick() {}
	
	public void ActionMouseUp() {}
	
	public void ActionMouseOver() {
		if(parent!=null) parent.ReportMouseOver();
	}

	public bool CheckState () {
		
		return false;
	}

    public void SetState(State newState) {
		
        switch(newState) {
			case State.Off:
				gameObject.SetActive(false);
				break;
			case State.InActive:
				gameObject.SetActive(true);
				gameObject.GetComponent<GUITexture>().texture = texture_normal;
				break;
			case State.Highlight:
				gameObject.SetActive(true);
				gameObject.GetComponent<GUITexture>().texture = texture_highlight;
				break;
			case State.Active:
				gameObject.SetActive(true);
				gameObject.GetComponent<GUITexture>().texture = texture_active;
				break;
			case State.Special:
				break;
		}
		// Recorded for every state, including Special and Pending, which change nothing else.
		state = newState;
	}
}
