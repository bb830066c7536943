/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class GUI_M_Button : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
