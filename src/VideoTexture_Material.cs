using UnityEngine;
using RenderHeads.Media.AVProVideo;

/// <summary>
/// Plays a video on the material of its object: the MediaPlayer opens the clip from
/// StreamingAssets and its ApplyToMaterial puts the picture on the material.
/// </summary>
public class VideoTexture_Material : MonoBehaviour
{

	public MediaPlayer mediaPlayer;
	public string videoName;

	public void Play()
	{
		mediaPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.RelativeToStreamingAssetsFolder, videoName + ".mp4");
		mediaPlayer.Play();
	}

}
