/*
 * Pauses the Animator at start unless playAutomatically is set; Play resumes it and, when asked to
 * wait, calls Data.SetInterpreterWork(true) once time seconds have passed.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour {

	private Animator animator;
	
	public bool playAutomatically = true;
	
	
	public float time = 1f;
	
	public float timer;
	
	private bool isWaiting;
	
	private void Awake () {
		animator = GetComponent<Animator>();
		
		if(!playAutomatically){
			animator.speed = 0f;
		}
	}
	
	private void Start () {
	
	}
	 
	private void Update () {
		if (isWaiting){
			timer -= Time.deltaTime;
			
			if(timer < 0f){
				isWaiting = false;
				timer = 0f;
				
				Data.SetInterpreterWork(true);
				
			}
		}
			
	}
	
	public void Play(bool wait){
		animator.speed = 1f;
		if(wait){
			isWaiting = true;
			timer = time;
		}
	}
	public void Stop(){
		animator.speed = 0f;
		
		
	}
}
