using UnityEngine;

/// <summary>
/// A touch button made of child buttons: it lights up while the finger is over one of them.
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

}
