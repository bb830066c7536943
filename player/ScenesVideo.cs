using MMT;
using RenderHeads.Media.AVProVideo;
using UnityEngine;

/// <summary>
/// The full-screen video of the interface (VideoManager_v2 with its camera, the plane prefab and
/// the video pause menu) and the screening room of the sample game ("Cinema13"), whose objects
/// play videos on themselves.
/// </summary>
public static partial class Scenes
{
    /// <summary>The layer the video plane is drawn on, seen only by the video camera.</summary>
    public const int videoLayer = 8;

    /// <summary>
    /// VideoManager_v2 with the video camera, the objects the plane is put under, the plane
    /// prefab and the pause menu, which gets the continue and skip buttons.
    /// </summary>
    static void BuildVideo(GameObject pauseMenu)
    {
        // The plane sits under the video objects at (0, 1, 0), turned about Y. The video objects
        // are placed so that the plane's subtitle texts (a GUIText's position is in screen units)
        // land at the bottom centre of the screen.
        GameObject vidObjects = Make("VideoObjects");
        vidObjects.AddComponent<NoDestroy>();
        vidObjects.transform.position = new Vector3(0.5f, -1, 10);

        Camera videoCam = MakeCamera("VideoCamera", new Vector3(0.5f, 1, 10), 1 << videoLayer);
        videoCam.transform.eulerAngles = new Vector3(90, 0, 0);
        videoCam.depth = 20;
        videoCam.gameObject.AddComponent<NoDestroy>();

        GameObject continueButton = GuiTexture("VideoContinueButton", 0.4f, 0.5f, new Rect(-80, -25, 160, 50), pauseMenu, true);
        continueButton.AddComponent<GUI_VideoContinueButton>();
        GameObject skipButton = GuiTexture("VideoSkipButton", 0.6f, 0.5f, new Rect(-80, -25, 160, 50), pauseMenu, true);
        skipButton.AddComponent<GUI_VideoSkipButton>();

        GameObject plane = VideoPlane();

        GameObject manager = Make("VideoManager");
        manager.AddComponent<NoDestroy>();
        VideoManager_v2 vm = manager.AddComponent<VideoManager_v2>();
        vm.videoCam = videoCam;
        vm.mainVidObjects = vidObjects;
        vm.mediaPlayerPrefab = plane;
        vm.vidMaterial = plane.GetComponent<MeshRenderer>().material;
        vm.videoSize = new Vector2(1024, 576);
        vm.pauseMenu = pauseMenu;
    }

    /// <summary>
    /// The plane prefab: MediaPlayer, whose events the inspector hands to MediaPlayerConnect's
    /// OnReadyEvent, ApplyToMaterial, MediaPlayerConnect, and VideoSubtitles with its texts, so
    /// each video's plane times its subtitles from the start.
    /// </summary>
    static GameObject VideoPlane()
    {
        GameObject plane = new GameObject();
        plane.name = "VidPlane";
        plane.layer = videoLayer;
        MeshRenderer renderer = plane.AddComponent<MeshRenderer>();
        MediaPlayer player = plane.AddComponent<MediaPlayer>();
        ApplyToMaterial atm = plane.AddComponent<ApplyToMaterial>();
        MediaPlayerConnect mpc = plane.AddComponent<MediaPlayerConnect>();
        mpc.mediaPlayer = player;
        mpc.atm = atm;
        mpc.renderer = renderer;
        player.Events.AddListener(mpc.OnReadyEvent);

        VideoSubtitles subtitles = plane.AddComponent<VideoSubtitles>();
        subtitles.textSubtitle = SubtitleText(plane, "SubtitleText", 0, 0.1f);
        subtitles.nameSubtitle = SubtitleText(plane, "SubtitleName", 0, 0.16f);
        // The shadows a pixel or two beside the texts, once the plane is scaled to the screen.
        subtitles.textShadowLeftU = SubtitleText(plane, "SubtitleTextShadowLeftU", 0.006f, 0.098f);
        subtitles.textShadowLeftO = SubtitleText(plane, "SubtitleTextShadowLeftO", 0.006f, 0.102f);
        subtitles.textShadowRightO = SubtitleText(plane, "SubtitleTextShadowRightO", -0.006f, 0.102f);
        subtitles.textShadowRightU = SubtitleText(plane, "SubtitleTextShadowRightU", -0.006f, 0.098f);
        subtitles.nameShadowLeftU = SubtitleText(plane, "SubtitleNameShadowLeftU", 0.006f, 0.158f);
        subtitles.nameShadowLeftO = SubtitleText(plane, "SubtitleNameShadowLeftO", 0.006f, 0.162f);
        subtitles.nameShadowRightO = SubtitleText(plane, "SubtitleNameShadowRightO", -0.006f, 0.162f);
        subtitles.nameShadowRightU = SubtitleText(plane, "SubtitleNameShadowRightU", -0.006f, 0.158f);

        Host.RegisterPrefab("VidPlane", plane);
        return plane;
    }

    static GameObject SubtitleText(GameObject plane, string name, float x, float y)
    {
        return GuiText(name, x, y, plane, true);
    }

    // ------------------------------------------------------------------------------------------
    // Screening room (Cinema13)

    /// <summary>
    /// The screening room's objects that play a video on themselves: the projector with a movie
    /// texture (playVideo(object,...)) and the television with VideoTexture_Material
    /// (playVideoTexture).
    /// </summary>
    static void BuildScreeningRoom(GameObject threeD)
    {
        GameObject projector = threeD.transform.Find("Projector13").gameObject;
        projector.AddComponent<MobileMovieTexture>().Path = "reel13.ogv";

        GameObject tv = threeD.transform.Find("TV13").gameObject;
        MediaPlayer player = tv.AddComponent<MediaPlayer>();
        tv.AddComponent<ApplyToMaterial>()._material = tv.GetComponent<Renderer>().material;
        VideoTexture_Material vtm = tv.AddComponent<VideoTexture_Material>();
        vtm.mediaPlayer = player;
        vtm.videoName = "tv13";
    }
}
