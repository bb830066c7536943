/*
 * Swings the object along world Z around its start point by up to _movementLength, one cycle every
 * 2π seconds.
 */
using UnityEngine;

public class MovementAnimation : MonoBehaviour
{
	public float _movementLength = 1f;
    const float _animSpeed = 0.7f;
	
    Vector3 _initialPos;
	float _angle;
	
	void Start()
	{
		_initialPos = transform.position;
	}
	
    void Update()
    {
        _angle += Time.deltaTime;
		
		transform.position = _initialPos + new Vector3(0f,0f, Mathf.Sin(_angle) * _movementLength);
    }
}
