using UnityEngine;

/// <summary>
/// Flip-book on the GUITexture. frames holds the states one after another, framesPerState pages
/// each: state 1 is frames 0 to framesPerState-1, state 2 the next ones, and so on. While playing,
/// the pages of statePointer loop.
/// </summary>
public class GUI_Texture_Animation : MonoBehaviour {

	public Texture[] frames;
	public int framesPerState = 1;
	public float framesPerSecond = 12f;

	public int statePointer = 1;
	public bool playing;

	private int frame;
	private float timer;

	void Update () {
		if (playing) {
			timer += Time.deltaTime;

			if (timer >= 1f / framesPerSecond) {
				timer = 0f;
				frame++;
				if (frame >= framesPerState) frame = 0;
			}

			GetComponent<GUITexture> ().texture = frames [(statePointer - 1) * framesPerState + frame];
		}
	}

	/// <summary>
	/// Touch feedback states 1 to 3 (touch, valid combination, invalid combination) play their
	/// pages. Called every frame while the feedback follows the pointer, so the page is kept.
	/// </summary>
	public void setTouchFeedback (int state) {
		statePointer = state;
		playing = true;
	}
}
