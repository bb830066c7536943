using UnityEngine;

public class MoveObj : MonoBehaviour {
	
	public GameObject mainObj;
	public float speed = 4f;
	public Vector3 target;
	public bool active1;
	
	// Use this for initialization
	public void Start () {
		target = transform.position;
	}
	
	// Update is called once per frame
	public void Update () {
		if (active1 && transform.position != target) {
			// Covers speed*deltaTime of the remaining distance each frame, so it slows near the
			// target.
			transform.position = Vector3.Lerp(transform.position, target, speed * Time.deltaTime);
			if (Vector3.Distance(target, transform.position) == 0){
				active1 = false;
			}
		}
	}
	
	/// <summary>
	/// Only y changes; x and z stay as they were.
	/// </summary>
	public void setPos(float targetPos) { //setzt für eine Achse die Zielposition
		target.y = targetPos;
		active1 = true;
	}
}
