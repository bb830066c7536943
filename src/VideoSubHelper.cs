using UnityEngine;

/// <summary>
/// Counts seconds while enabled. Time.deltaTime is scaled, so it stops while timeScale is 0.
/// </summary>
public class VideoSubHelper : MonoBehaviour {
    public int i;
    public static Material lineMaterial;
    public float time;
	// Use this for initialization
	public void Start () {

    }
	
	// Update is called once per frame
	public void Update () {
        time += Time.deltaTime;
	}
}
