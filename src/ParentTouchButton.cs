using UnityEngine;

/// <summary>
/// A touch button made of child buttons: the finger goes down on it and slides onto a child, which
/// lights up; lifting it there clicks that child.
/// </summary>
public class ParentTouchButton : TouchButton
{

	public TouchButton[] childButtons;

	void Awake()
	{
		for(int i = 0; i < childButtons.Length; i++)
		{
			childButtons[i].Set(i, this);
		}
	}

	public void ReportMouseOver()
	{
		over = true;
		SetState(State.Highlight);
	}

	public new void ReportMouseExit()
	{
		over = false;
		SetState(State.InActive);
	}

	// The finger leaves this button for a child; it has no parent to report to.
	public new void OnMouseExit()
	{
		SetState(State.Pending);
	}

	// The release goes to the button the finger went down on, so the lit child is clicked here.
	public void OnMouseUp()
	{
		for(int i = 0; i < childButtons.Length; i++)
		{
			if(childButtons[i].state == State.Highlight)
			{
				childButtons[i].SetState(State.InActive);
				((ActionTouchButton)childButtons[i]).ReportClick();
			}
		}
		SetState(State.InActive);
	}

}
