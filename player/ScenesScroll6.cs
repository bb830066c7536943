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
        GameObject walkMesh = Make("WalkMesh6b", threeD, true);
        walkMesh.layer = 9;
        walkMesh.transform.position = new Vector3(0, -0.5f, 5);
        walkMesh.transform.localScale = new Vector3(40, 0.1f, 40);
        walkMesh.AddComponent<BoxCollider>();
        walkMesh.AddComponent<MeshRenderer>();
        WalkMeshScript wms = walkMesh.AddComponent<WalkMeshScript>();
        wms.walkMesh = new WalkMeshScript.WalkMesh();
        wms.walkMesh.screenXMax = 1;
        wms.walkMesh.screenYMax = 0.6f;
        si.walkMesh = wms;

        GameObject strip = Make("WalkMesh6bRight", threeD, true);
        strip.layer = 9;
        strip.transform.position = new Vector3(7, -0.45f, 3);
        strip.transform.localScale = new Vector3(2, 0.1f, 2);
        strip.AddComponent<BoxCollider>();
        strip.AddComponent<MeshRenderer>();

        // As the inspector would: set before Awake, which Finish runs.
        ScrollCamera2 scroll = cam.gameObject.AddComponent<ScrollCamera2>();
        scroll.backgroundPlane = new ScrollCamera2.Background();
        scroll.backgroundPlane.planeWidth = 2048;
        scroll.backgroundPlane.planeHeight = 768;
        scroll.parallaxElements = new ScrollCamera2.parallaxObject[0];
        scroll.zoomOrigin = Make("ZoomOrigin6b");
    }
}
