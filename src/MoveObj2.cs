using UnityEngine;

/// <summary>
/// Moves its object along one axis at a steady speed; the moveObj command starts it.
/// </summary>
public class MoveObj2 : MonoBehaviour
{

	public float speed;
	public Vector3 target;
	public bool active1;

	public void Update()
	{
		if (active1)
		{
			float step = speed * Time.deltaTime;
			float dist = Vector3.Distance(transform.position, target);
			if (dist <= step)
			{
				transform.position = target;
				active1 = false;
			}
			else
			{
				transform.position = Vector3.Lerp(transform.position, target, step / dist);
			}
		}
	}

	/// <summary>
	/// para is "ObjName,Geschwindigkeit,Richtung,maxDist": speed in units per second, the axis x, y
	/// or z, and the distance along it (negative moves backwards). Example: "Door,2,y,-3".
	/// </summary>
	public void Action(string para)
	{
		string[] strings = para.Split(","[0]);
		speed = float.Parse(strings[1], System.Globalization.CultureInfo.InvariantCulture);
		float maxDist = float.Parse(strings[3], System.Globalization.CultureInfo.InvariantCulture);
		target = transform.position;
		if (strings[2] == "x")
		{
			target.x += maxDist;
		}
		else if (strings[2] == "y")
		{
			target.y += maxDist;
		}
		else
		{
			target.z += maxDist;
		}
		active1 = true;
	}

}
