using UnityEngine;

/// <summary>
/// Animation registry of a character (player and NPCs). Clips missing on the Animation component
/// are loaded from Resources "CharacterAnimations/<aniDirectory>/<aniDirectory>@<clip>".
/// </summary>
public class SetCharacterAnimations : MonoBehaviour {

	public string aniDirectory = "";
	public string idleAnimation = "";
	public string speakingAnimation = "";
	public string speakEndAnimation = "";

	// Clip last started through SetPlayingAnimation or Idle.
	public string playingAnimation = "";

	// Set by playAni's "stop" modes: the clip holds its last frame and Idle leaves it there.
	public bool stopped;

	// Where set(true/show/hide) puts the character back.
	public Vector3 lastPosition;

	// Euler angles applied at the next Idle; (0,0,0) means none.
	public Vector3 nextRotation;

	// Height above the origin where the hotspot loupe is drawn.
	public float loupeYOffset;

	void Awake () {
		lastPosition = transform.position;
	}

	public void SetPlayingAnimation (string anim) {
		playingAnimation = anim;
	}

	/// <summary>
	/// Registers a new idle clip; it is loaded if missing and loops.
	/// </summary>
	public void SetIdle (string anim) {
		idleAnimation = anim;

		if (GetComponent<Animation> ().GetClip (anim) == null) {
			AnimationClip clip = (Resources.Load ("CharacterAnimations/" + aniDirectory + "/" + aniDirectory + "@" + anim) as GameObject).GetComponent<Animation> ().GetClip (anim);
			GetComponent<Animation> ().AddClip (clip, anim);
		}
		GetComponent<Animation> () [anim].wrapMode = WrapMode.Loop;
	}

	/// <summary>
	/// Back to the idle clip, crossfading over 0.2 s with fade. A stopped clip stays on its last
	/// frame unless force is set.
	/// </summary>
	public void Idle (bool fade = false, bool force = false) {
		if (stopped && !force) return;
		stopped = false;

		if (nextRotation != Vector3.zero) {
			transform.localRotation = Quaternion.identity;
			transform.localEulerAngles = nextRotation;
			nextRotation = Vector3.zero;
		}

		playingAnimation = idleAnimation;
		if (fade) GetComponent<Animation> ().CrossFade (idleAnimation, 0.2f);
		else GetComponent<Animation> ().Play (idleAnimation);
	}

	/// <summary>
	/// The character is in the scene: it stands at lastPosition.
	/// </summary>
	public void SetTrue () {
		transform.position = lastPosition;
	}

	/// <summary>
	/// The character leaves the scene: it is moved far below it, so none of its meshes is seen.
	/// set(true/show/hide) brings it back to lastPosition.
	/// </summary>
	public void SetFalse () {
		transform.position = new Vector3 (transform.position.x, -10000, transform.position.z);
	}
}
