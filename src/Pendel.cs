/*
 * Swings the object's z rotation back and forth between startAngle and endAngle, holding x and y
 * at 0.
 */
using UnityEngine;

public class Pendel : MonoBehaviour {

    public float endAngle = -180f;
    public float speed = 0.5f;
    public Vector3 v3T = Vector3.zero;
    public float startAngle = 0;
    public float fTimer = 0;

	// Update is called once per frame
	public void Update ()
    {
        // ping starts at 0 and returns to 0 every 2π / speed seconds, which is about 12.6 seconds
        // at speed 0.5.
        float ping = (Mathf.Sin(fTimer * speed - Mathf.PI*0.5f)+1)/2;
        v3T.Set(0, 0, Mathf.Lerp(startAngle,endAngle,ping));
        transform.eulerAngles = v3T;

        fTimer += Time.deltaTime;

    }
}
