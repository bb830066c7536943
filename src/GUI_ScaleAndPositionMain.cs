/*
 * Static safe-frame width fraction, shared by every GUIText_ScaleAndPosition.
 */
using UnityEngine;

public class GUI_ScaleAndPositionMain
{
	public static float widthPercentUsedInSafeFrame;	
}
