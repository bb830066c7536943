using UnityEngine;

/// <summary>
/// Flip-book on the object's material: each frame is one texture page. The animation steps one
/// page at a time toward endFrame and stops there.
/// </summary>
public class TexturePageAnimation : MonoBehaviour {

	public Texture[] pages;
	public float framesPerSecond = 12f;

	public int frameCount;
	public int activeFrame;
	public int endFrame;

	public bool startAnimation;
	public bool backwards;
	// Set by the "false" forms of playTextureAni: the interpreter resumes at the end.
	public bool startInterpreterOnEnd;

	private float timer;

	void Awake () {
		frameCount = pages.Length;
		endFrame = frameCount - 1;
	}

	void Update () {
		if (startAnimation) {
			timer += Time.deltaTime;

			if (timer >= 1f / framesPerSecond) {
				timer = 0f;

				int step = 1;
				if (backwards) step = -1;

				// Stops on endFrame, or on the first or last page if endFrame lies beyond them.
				if (activeFrame == endFrame || activeFrame + step < 0 || activeFrame + step >= frameCount) {
					startAnimation = false;

					if (startInterpreterOnEnd) {
						startInterpreterOnEnd = false;
						Data.SetInterpreterWork (true);
					}
				} else {
					SetFrame (activeFrame + step);
				}
			}
		}
	}

	/// <summary>
	/// Starts toward endFrame, backwards for a negative sign.
	/// </summary>
	public void StartAni (int sign) {
		backwards = sign < 0;
		timer = 0f;
		startAnimation = true;
	}

	public void SetFrame (int frame) {
		activeFrame = frame;
		GetComponent<Renderer> ().material.mainTexture = pages [frame];
	}

	public void SetToFirstFrame () {
		SetFrame (0);
	}

	public void SetToLastFrame () {
		SetFrame (frameCount - 1);
	}
}
