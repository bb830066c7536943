/*
 * Moves the object in a horizontal circle around its start point while bobbing it up and down on a
 * sine wave.
 */
using UnityEngine;

public class FloatAnimation : MonoBehaviour
{

    public float _xFloatDist = 1f;
	
    private Vector3 _initialPos;
	private float _angle;
	private float _angleY;
	
	void Start()
	{
		// Random starting phases keep several copies out of step.
		_angle = Random.Range(0f,360f);
		_angleY = Random.Range (0f,360f);
		
		_initialPos = transform.position;
	}
	
    void Update()
    {
        _angle += Time.deltaTime * 100;
		_angleY += Time.deltaTime;
		
		transform.position = _initialPos + Quaternion.AngleAxis(_angle, new Vector3(0,1,0)) * new Vector3(_xFloatDist, 0,0)  + Mathf.Sin(_angleY) * new Vector3(0,1,0);
    }
}
