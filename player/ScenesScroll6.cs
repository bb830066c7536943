using UnityEngine;

/// <summary>
/// The scroll room (scene row Scroll6, behind Room2's window): a walk mesh with a strip at its
/// right end, and a camera with ScrollCamera2 over a background twice as wide as the view.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Called by BuildRoom with the room's scene name; adds nothing to other rooms.
    /// </summary>
    static void BuildScrollRoom(string unityScene, SceneInfos si, Camera cam, GameObject threeD)
    {
        if (unityScene != "Scroll6")
        {
            return;
        }
        WalkMeshWithStrip("WalkMesh6b", threeD, si);

        // As the inspector would: set before Awake, which Finish runs.
        ScrollCamera2 scroll = cam.gameObject.AddComponent<ScrollCamera2>();
        scroll.backgroundPlane = new ScrollCamera2.Background();
        scroll.backgroundPlane.planeWidth = 2048;
        scroll.backgroundPlane.planeHeight = 768;
        scroll.parallaxElements = new ScrollCamera2.parallaxObject[0];
        scroll.zoomOrigin = Make("ZoomOrigin6b");
    }
}
