/*
 * Links an AVPro MediaPlayer to a VideoManager_v2. Initialize stores the manager and gives atm the
 * material the video is drawn onto, OnReadyEvent forwards player events to that manager, and Close
 * shuts the video and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;

public class MediaPlayerConnect : MonoBehaviour
{
    public MediaPlayer mediaPlayer;
    public VideoManager_v2 videoManager;
    public ApplyToMaterial atm;
    public MeshRenderer renderer;

    void Start()
    {
    }

    public void Initialize(VideoManager_v2 vm)
    {
        videoManager = vm;
        // Unity's renderer.material returns this renderer's own material instance, so atm targets
        // only this mesh.
        atm._material = renderer.material;
    }

    public void Initialize(VideoManager_v2 vm, Material mat)
    {
        videoManager = vm;
        // The given material is assigned to the renderer first, and atm then gets that same
        // material.
        atm._material = renderer.material = mat;
    }

    public void OnReadyEvent(MediaPlayer player, MediaPlayerEvent.EventType e, ErrorCode code)
    {
        videoManager.OnReadyEvent(player, e, code);
    }

    public void Close()
    {
        Debug.Log("Destroy " + this.gameObject.name);
        mediaPlayer.CloseVideo();
        this.gameObject.SetActive(false);
        mediaPlayer = null;
        Destroy(this.gameObject);
    }
}
