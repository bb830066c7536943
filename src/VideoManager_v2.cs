/*
 * Plays full-screen video through an AVPro `MediaPlayer` reached via a `MediaPlayerConnect` on an
 * instantiated plane, and runs a small state machine over it. `PlayVideoFinally` prepares the
 * plane, lowers quality settings, opens and plays the file and sets the state to `Pending`.
 * `OnReadyEvent` turns `Started` into `Playing` and ends playback on error or finish. `Update`
 * enables the video camera once playing and counts `timePlayed` against `remainTime` and
 * `fadeTime`, where -1 means "not timed". `UnloadAndEndVideo` closes the player and restores the
 * quality and sleep settings.
 */
using UnityEngine;
using RenderHeads.Media.AVProVideo;
using MMT;

public class VideoManager_v2 : MonoBehaviour {


    public GameObject videoPlane;
    public MediaPlayerConnect mpc;
    /// <summary>
    /// Reads through `mpc` on every access, so `mpc` must already be assigned, as
    /// `InstantiateMediaPlayer` does.
    /// </summary>
    public MediaPlayer mediaPlayer {
        get {
            return mpc.mediaPlayer;
        }
    }

    public bool foundMetaData;

    public int count;

    /// <summary>
    /// Reuses an existing `videoPlane`, or else clones the prefab and names it after
    /// `planeCounter`. A fresh clone gets its own copy of `vidMaterial`, while a reused plane keeps
    /// its material. `planeCounter` grows on every call, including reuse.
    /// </summary>
    public void InstantiateMediaPlayer ( ) {
        bool newInstanceCreated = false;
        if ( videoPlane == null ) {
            videoPlane = Instantiate ( mediaPlayerPrefab );
            videoPlane.gameObject.name = "VidPlane" + planeCounter.ToString ();
            newInstanceCreated = true;
        }
        videoPlane.transform.parent = mainVidObjects.transform;
        videoPlane.transform.localPosition = new Vector3 ( 0.0f, 1.0f, 0.0f );
        videoPlane.transform.localEulerAngles = new Vector3 ( 0.0f, 180.0f, 0.0f );
        mpc = videoPlane.GetComponent<MediaPlayerConnect> ( );
        planeCounter++;
        if ( newInstanceCreated ) {
            mpc.Initialize ( this, Instantiate ( vidMaterial ) );
        } else {
            mpc.Initialize ( this );
        }
    }

    /// <summary>
    /// Closes only the player; the plane stays, so the next `InstantiateMediaPlayer` reuses it.
    /// </summary>
    public void DestroyMediaPlayer ( ) {
        if ( mpc ) {
            mpc.Close ( );
        }
    }

    public float scaleFactor = 0.01f;

    public enum VideoState { Off, Playing, Dummy, Paused, Fading, Pending, WaitingForInterpreter, Nothing }
    public string videoName;
    public VideoState videoState;
    /// <summary>
    /// -1 means no fade; `PlayDummy` sets it to 1 second.
    /// </summary>
    private float fadeTime = -1.0f;
    public float fillPercent = 1.0f;

    public MobileMovieTexture mmt;
    public Camera videoCam;
    bool resumeInterpreter;

    //for how long should we play the video?
    private float remainTime;


    #region DATA
    bool scanRemainTime = false;
    float timePlayed;
    float timeFaded;
    public Vector2 videoSize;
    public GameObject pauseMenu;
    public bool dummy;
    public bool vidToStart;
    #endregion


    /// <summary>
    /// Registers this instance in the static `Data.videoManager` and starts with the camera off and
    /// the pause menu hidden, so `videoCam` and `pauseMenu` must be assigned.
    /// </summary>
    private void Awake ( ) {
        Data.videoManager = this;
        videoCam.enabled = false;
        pauseMenu.SetActive ( false );
    }

    void Update ( ) {
        if ( videoState == VideoState.Nothing ) { return; }
        // `Playing` is reached only through the `Started` event, and `vidToStart` makes the camera
        // switch on once per playback.
        if ( videoState == VideoState.Playing && vidToStart ) {
            vidToStart = false;
            videoCam.enabled = true;
        }
        if ( videoState == VideoState.Playing && mediaPlayer.Control.IsPaused ( ) ) {
            Debug.Log ( "########FIXED ON THE WAY##########" );
            videoCam.enabled = true;
        }
        if ( videoState == VideoState.Playing || videoState == VideoState.Dummy ) {
            // Example: `PlayVideo(name, true, 5)` leaves `fadeTime` at -1, so after 5 s
            // `remainTime` drops back to -1 and `StartInterpreter` runs while the video keeps
            // playing. `PlayDummy(tex, 3)` instead moves to `Fading` after 3 s and calls
            // `EndVideo` 1 s later.
            if ( remainTime > -1.0f ) {
                timePlayed += Time.deltaTime;
                if ( timePlayed > remainTime ) {
                    if ( fadeTime > -1.0f ) {

                        videoState = VideoState.Fading;
                        timeFaded = 0.0f;
                    } else {
                        remainTime = -1.0f;
                        StartInterpreter ();
                    }
                }
            }
        }
        if ( videoState == VideoState.Fading ) {
            timeFaded += Time.deltaTime;
            if ( timeFaded > fadeTime ) {
                EndVideo ();
            }
        }
    }

    public int planeCounter;
    public void SetVideoSize ( Vector2 size ) {
        videoSize = size;
    }


    public void PlayVideo ( ) {
        PlayVideo ( videoName );
    }

    public void PlayVideo ( string name ) {
        PlayVideo ( name, true, -1.0f );
    }

    public void PlayVideo ( string name, bool _resumeInterpreter ) {
        PlayVideo ( name, _resumeInterpreter, -1.0f );
    }

    public void PlayVideo ( string name, bool _resumeInterpreter, float time ) {
        remainTime = time;
        fadeTime = -1.0f;
        PlayVideoFinally ( name, _resumeInterpreter );

    }
    public void PlayVideo ( string name, bool _resumeInterpreter, float time, bool keepGameState ) {

        remainTime = time;
        fadeTime = -1.0f;
        PlayVideoFinally ( name, _resumeInterpreter );
    }

    public GameObject mediaPlayerPrefab;
    public GameObject mainVidObjects;
    public Material vidMaterial;
    /// <summary>
    /// `InstantiateMediaPlayer` must run first, because `AdjustPlaneToScreen` and `mediaPlayer`
    /// both need the plane and `mpc`. The quality and sleep changes here are undone in
    /// `UnloadAndEndVideo`.
    /// </summary>
    public void PlayVideoFinally ( string name, bool _resumeInterpreter ) {
        videoName = name;
        InstantiateMediaPlayer ();
        videoState = VideoState.Pending;
        resumeInterpreter = _resumeInterpreter;
        QualitySettings.blendWeights = BlendWeights.OneBone;
        QualitySettings.pixelLightCount = 0;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AdjustPlaneToScreen ();
        Debug.Log ( "TIME SCALE: " + Time.timeScale );
        Debug.Log ( "Play video!" );
        vidToStart = true;
  
        // The path is relative to StreamingAssets, with ".mp4" appended: "intro/clip1" opens
        // "intro/clip1.mp4".
        mediaPlayer.OpenVideoFromFile ( MediaPlayer.FileLocation.RelativeToStreamingAssetsFolder, videoName + ".mp4" );
        mediaPlayer.Play ();
        // `"/"[0]` is the char '/'. With no slash, `LastIndexOf` gives -1, so `nameStart` is 0.
        // For "intro/clip1", `nameStart` is 6 and `clipName` is "clip1", looked up as
        // "VideoAudios/clip1".
        int nameStart = videoName.LastIndexOf ( "/"[ 0 ] ) + 1;
        string clipName = videoName.Substring ( nameStart, videoName.Length - nameStart );
        bool hasVideoAudio = Resources.Load<AudioClip> ( "VideoAudios/" + clipName ) != null;

    }

    /// <summary>
    /// Opens no media and turns the camera on at once, with a fixed 1 s fade once `time` runs out;
    /// `AdjustPlaneToScreen` still needs `videoPlane` to exist.
    /// </summary>
    public void PlayDummy ( Texture tex, float time ) {
        fadeTime = 1.0f;
        timePlayed = 0.0f;
        remainTime = time;
        videoState = VideoState.Dummy;
        AdjustPlaneToScreen ();
        resumeInterpreter = true;
        videoCam.enabled = true;
    }

    void HandleonFinished ( MobileMovieTexture sender ) {
        EndVideo ();
    }

    /// <summary>
    /// Toggles only between `Playing` and `Paused`; any other state is left untouched.
    /// </summary>
    public void PauseResumeVideo ( ) {
        if ( videoState == VideoState.Playing ) {
            PauseVideo ();
        } else if ( videoState == VideoState.Paused ) {
            ResumeVideo ();
        }
    }

    public void PauseVideo ( ) {
        mediaPlayer.Pause ();
        videoState = VideoState.Paused;
        pauseMenu.SetActive ( true );
    }

    /// <summary>
    /// Every state except `Fading` is forced to `Playing`, not just `Paused`.
    /// </summary>
    public void ResumeVideo ( ) {
        if ( videoState != VideoState.Fading ) {
            print ( "RESUME" );
            mediaPlayer.Play ();
            videoState = VideoState.Playing;
            pauseMenu.SetActive ( false );
        }
    }

    public void StartInterpreter ( ) {
    }

    public void ResumeToNormal ( ) {
        videoState = VideoState.Off;
        UnloadAndEndVideo ();
    }

    public void SkipVideo ( ) {
        // Only changes the state; `Update` has no branch for `WaitingForInterpreter`, so its
        // timers stop advancing.
        UnloadAndEndVideoLater ();
    }

    public void EndVideo ( ) {
        UnloadAndEndVideo ();
        BackToInterpreter ();
    }

    public void UnloadAndEndVideoLater ( ) {
        videoState = VideoState.WaitingForInterpreter;
    }

    /// <summary>
    /// Restores four bone weights, four pixel lights and the system sleep timeout, and sets the
    /// state to `Off`.
    /// </summary>
    public void UnloadAndEndVideo ( ) {
        DestroyMediaPlayer ();
        QualitySettings.blendWeights = BlendWeights.FourBones;
        QualitySettings.pixelLightCount = 4;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        videoState = VideoState.Off;
        videoCam.enabled = false;
    }

    public void BackToInterpreter ( ) {

        StartInterpreter ();

    }


    /// <summary>
    /// Divides by `videoSize.y`, so `SetVideoSize` must come first. The local x scale carries the
    /// video width and z the height. Example: a 1920×1080 video on a 1280×1024 screen (1.778 &gt;
    /// 1.25) gives (0.25, 1, 0.1406); on 2340×1080 (2.167) it gives (0.3556, 1, 0.2). Both are
    /// multiplied by `fillPercent`.
    /// </summary>
    public void AdjustPlaneToScreen ( ) {
        float videoRatio = videoSize.x / videoSize.y;
        float deviceRatio = ( float ) Screen.width / ( float ) Screen.height;
        if ( videoRatio > deviceRatio ) {
            float planeHeight = 0.2f * ( videoSize.x / videoSize.y ) * ( deviceRatio / videoRatio );
            float planeWidth = 0.2f * ( deviceRatio / videoRatio );
            videoPlane.transform.localScale = new Vector3 ( planeHeight, 1, planeWidth ) * fillPercent;
        } else {
            float planeWidth = 0.2f;
            float planeHeight = planeWidth * ( videoSize.x / videoSize.y );
            videoPlane.transform.localScale = new Vector3 ( planeHeight, 1, planeWidth ) * fillPercent;
        }
    }
    /// <summary>
    /// `Started` resets the play timer; `Error` and `FinishedPlaying` both end the video and return
    /// to the interpreter; all other events are only logged.
    /// </summary>
    public void OnReadyEvent ( MediaPlayer player, MediaPlayerEvent.EventType e, ErrorCode code ) {
        Debug.Log ( "MediaPlayer-Event! - " + e.ToString () + " videoState: " + videoState.ToString () );
        switch ( e ) {
            case MediaPlayerEvent.EventType.Started:
                timePlayed = 0;
                videoState = VideoState.Playing;
                Debug.Log ( "VideoState: " + videoState.ToString () );
                break;

            case MediaPlayerEvent.EventType.Error:
                Debug.Log ( "######################-----VIDEO ERROR-----#########################" );
                Debug.Log ( "CODE: " + ( code ).ToString () );
                Debug.Log ( "######################-----VIDEO ERROR-----#########################" );
                EndVideo ();
                break;
            case MediaPlayerEvent.EventType.FinishedPlaying:

                Debug.Log ( "FinishedPlaying!" );
                EndVideo ();
                break;

        }
    }
}
