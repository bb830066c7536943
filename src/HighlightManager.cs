/*
 * Places pooled "loupe" markers over interactive scene objects for a limited time. SetHighlights
 * captures the camera, starts the countdown and draws once. In full-screen or scrollable scenes,
 * Update redraws every frame until the timer drops below zero, and then HideHighlights moves every
 * loupe aside. DrawHighlights pairs Data.aSceneObj[i] with row Data.aSceneIndex[i] of Data.aObj
 * and keeps rows whose column 3 is "true" or "hide" and whose type is not 1. It takes a viewport
 * position from a "Helper" child or from the object's bounds and hands out loupes in array order.
 */
using UnityEngine;

public class HighlightManager : MonoBehaviour
{
    /// <summary>
    /// Captured by SetHighlights and used only for character objects; it is cleared at the end of
    /// the non-scrolling pass.
    /// </summary>
    public Camera ActiveCamera;
    /// <summary>
    /// Pool of markers, handed out in order, one per highlighted object, so it must be at least as
    /// long as the number of objects that get a loupe.
    /// </summary>
    public GameObject[] loupes;
    public int loupeCounter;
    private GameObject go;

    public GameObject objectWithHelper;
    public Transform manualPositionHelper;
    public Vector3 normalized;

    /// <summary>
    /// highlightCounter holds the seconds left, and -1 means no highlight is running.
    /// </summary>
    public float highlightTime = 3f;
    public float highlightCounter = -1;

    /// <summary>
    /// The first draw calls AdjustGUI on every loupe once.
    /// </summary>
    public bool initialized;

    /// <summary>
    /// Set when a Helper sits at local position (1000, 1000, 1000), which suppresses the loupe for
    /// that object.
    /// </summary>
    private bool noLoupe;
    private Vector3 viewportPoint;
    private Vector3 viewportPoint3D;

    private float normalizedY2D;
    private float normalizedX2D;


    public void Awake()
    {
        Data.highlightManager = this;


    }

    public void Update()
    {
        if (highlightCounter > -1)
        {
            // Only camera setups that can move are redrawn each frame; a static view keeps the
            // positions from the first draw.
            if (Data.MGS.fullScreen || Data.MGS.sceneIsScrollable)
                DrawHighlights();

            highlightCounter -= Time.deltaTime;
            // As soon as the countdown goes negative, the loupes hide and the counter returns to
            // -1.
            if (highlightCounter < 0)
                HideHighlights();
        }
    }

    public void DrawHighlights()
    {
        // Every draw restarts from the first loupe, so each object reuses the same marker from
        // frame to frame.
        loupeCounter = 0;
        if (initialized == false)
        {
            initialized = true;

            foreach (GameObject loupe in loupes)
            {
                loupe.GetComponent<GUI_ScaleAndPosition_Advanced>().AdjustGUI();
            }
        }

        if (!Data.MGS.fullScreen && !Data.MGS.sceneIsScrollable)
        {
            for (int i = 0; i < Data.aSceneObj.Count; i++)
            {
                // Column 3 must be "true" or "hide" for an object to qualify, and type 1 rows are
                // skipped next.
                if (Data.aObj[Data.aSceneIndex[i], 3] != "true" && Data.aObj[Data.aSceneIndex[i], 3] != "hide")
                    continue;

                if (int.Parse(Data.aObj[Data.aSceneIndex[i], 0]) == 1)
                    continue;

                // Layer decides the candidates: 11 only in close-up, 10 only outside it, 9 only
                // while a view is active, and 19 always.
                if ((Data.camMove == (int)CData.CamStates.Closeup && Data.aSceneObj[i].layer == 11) ||
                    (Data.camMove != (int)CData.CamStates.Closeup && Data.aSceneObj[i].layer == 10) ||
                    (Data.viewActive && Data.aSceneObj[i].layer == 9) ||
                     Data.aSceneObj[i].layer == 19)
                {
                    viewportPoint = Data.MGS.ActiveCamera.WorldToViewportPoint(Data.aSceneObj[i].GetComponent<Renderer>().bounds.center);

                    {
                        normalizedY2D = 0;
                        normalizedX2D = 0;

                        noLoupe = false;
                        if (Data.aSceneObj[i].transform.Find("Helper"))
                        {
                            //LOUPENPOSITION AUS MANUELLEM OBJECT AUSLESEN
                            print("Helper found for: " + Data.aSceneObj[i]);
                            objectWithHelper = Data.aSceneObj[i];
                            manualPositionHelper = objectWithHelper.transform.Find("Helper");
                            if (manualPositionHelper.transform.localPosition == new Vector3(1000, 1000, 1000))
                                noLoupe = true;

                            // A Helper without a renderer gets a MeshRenderer, so its bounds can
                            // be read; the added component stays for later draws.
                            if ((manualPositionHelper) != null && manualPositionHelper.gameObject.GetComponent<Renderer>() == null)
                            {
                                manualPositionHelper.gameObject.AddComponent<MeshRenderer>(); //Fix Fuer Manuell Platzierte Voxel
                                print("Helper für Objekt " + Data.aSceneObj[i] + " benötigt Renderer Component!");
                                normalized = Data.MGS.ActiveCamera.WorldToViewportPoint(manualPositionHelper.GetComponent<Renderer>().bounds.center);
                                normalizedY2D = normalized.y;
                                normalizedX2D = normalized.x;
                            }
                            else if (manualPositionHelper != null)
                            {
                                normalized = Data.MGS.ActiveCamera.WorldToViewportPoint(manualPositionHelper.GetComponent<Renderer>().bounds.center);
                                normalizedY2D = normalized.y;
                                normalizedX2D = normalized.x;
                            }

                            // Maps the Helper's y from the camera's own viewport into the full
                            // screen, e.g. rect y 0.1 and height 0.8 turn 0.5 into 0.5 and 1.0
                            // into 0.9. x is not remapped.
                            normalizedY2D = (normalizedY2D * Data.MGS.ActiveCamera.rect.height) + Data.MGS.ActiveCamera.rect.y;
                        }
                        else
                        {
                            //LOUPENPOSITION ANHAND VON POY CALCULEN
                            float centerY = 0.5f + Data.MGS.ActiveCamera.rect.y;
                            // Without a Helper, y is pulled toward the rect's center line by (1 -
                            // height). Example: rect y 0.1, height 0.8, viewport y 0.9 gives 0.9 +
                            // (0.6 - 0.9) * 0.2 = 0.84.
                            float shrink = 1f - Data.MGS.ActiveCamera.rect.height;
                            normalizedY2D = viewportPoint.y + (centerY - viewportPoint.y) * shrink;
                            normalizedX2D = viewportPoint.x;
                        }
                    }

                    if (!noLoupe)
                    {
                        go = loupes[loupeCounter];
                        // z 3 is shared by all loupe positions; x and y are viewport fractions.
                        go.transform.position = new Vector3(normalizedX2D, normalizedY2D, 3);
                        print(Data.aObj[Data.aSceneIndex[i], 1]);
                        loupeCounter++;
                        // Type 4 objects get animation state 2, and all others get state 1.
                        if (int.Parse(Data.aObj[Data.aSceneIndex[i], 0]) == 4)
                        {
                            go.GetComponent<GUI_Texture_Animation>().statePointer = 2;
                        }
                        else
                        {
                            go.GetComponent<GUI_Texture_Animation>().statePointer = 1;
                        }
                        go.GetComponent<GUI_Texture_Animation>().playing = true;
                    }
                }
                else if (Data.aSceneObj[i].layer == 15 || Data.aSceneObj[i].layer == 19)
                {
                    // The player never receives a loupe.
                    if (Data.aSceneObj[i] == Data.MGS.Player)
                        continue;

                    if (Data.aSceneObj[i].GetComponent<SetCharacterAnimations>())
                    {
                        // Characters are projected from a point raised by their loupeYOffset,
                        // using the captured ActiveCamera rather than Data.MGS.ActiveCamera.
                        viewportPoint3D = ActiveCamera.WorldToViewportPoint(new Vector3(Data.aSceneObj[i].transform.position.x, Data.aSceneObj[i].transform.position.y + Data.aSceneObj[i].GetComponent<SetCharacterAnimations>().loupeYOffset, Data.aSceneObj[i].transform.position.z));
                    }
                    else
                    {
                        viewportPoint3D = ActiveCamera.WorldToViewportPoint(Data.aSceneObj[i].transform.position);
                    }

                    float loupeY = 0;
                    float loupeX = 0;
                    noLoupe = false;

                    if (Data.aSceneObj[i].transform.Find("Helper"))
                    {
                        objectWithHelper = Data.aSceneObj[i];
                        manualPositionHelper = objectWithHelper.transform.Find("Helper");
                        // The sentinel position hides the loupe, although a position is still
                        // computed for it.
                        if (manualPositionHelper.transform.localPosition == new Vector3(1000, 1000, 1000))
                            noLoupe = true;

                        if (manualPositionHelper != null && manualPositionHelper.GetComponent<Renderer>() == null)
                        {
                            manualPositionHelper.gameObject.AddComponent<MeshRenderer>();
                            print("Helper für Objekt " + Data.aSceneObj[i] + " benötigt Renderer Component!");
                            normalized = ActiveCamera.WorldToViewportPoint(manualPositionHelper.GetComponent<Renderer>().bounds.center);
                            loupeY = normalized.y;
                            loupeX = normalized.x;
                        }
                        else if (manualPositionHelper != null)
                        {
                            normalized = ActiveCamera.WorldToViewportPoint(manualPositionHelper.GetComponent<Renderer>().bounds.center);
                            loupeY = normalized.y;
                            loupeX = normalized.x;
                        }
                    }
                    else
                    {
                        float centerY = 0.5f + ActiveCamera.rect.y;
                        float shrink = 1f - ActiveCamera.rect.height;
                        // The same pull toward the rect's center line as for layered objects, here
                        // based on the captured camera's rect.
                        loupeY = viewportPoint3D.y + (centerY - viewportPoint3D.y) * shrink;
                        loupeX = viewportPoint3D.x;
                    }

                    if (!noLoupe)
                    {
                        go = loupes[loupeCounter];
                        go.transform.position = new Vector3(loupeX, loupeY, 3);
                        go.GetComponent<GUI_Texture_Animation>().statePointer = 1;
                        go.GetComponent<GUI_Texture_Animation>().playing = true;
                        loupeCounter++;
                    }
                }
            }

            // Cleared so that the next SetHighlights captures the camera again.
            ActiveCamera = null;
            return;
        }

        // Full-screen or scrollable pass: every qualifying object gets a loupe, with no layer
        // filter and no camera-rect adjustment.
        for (int i = 0; i < Data.aSceneObj.Count; i++)
        {
            if (Data.aObj[Data.aSceneIndex[i], 3] != "true" && Data.aObj[Data.aSceneIndex[i], 3] != "hide")
                continue;

            if (int.Parse(Data.aObj[Data.aSceneIndex[i], 0]) == 1)
                continue;

            // Collider bounds are preferred, and renderer bounds are used only when there is no
            // collider.
            if ((Data.aSceneObj[i].GetComponent<Collider>() != null))
            {
                viewportPoint = Data.MGS.ActiveCamera.WorldToViewportPoint(Data.aSceneObj[i].GetComponent<Collider>().bounds.center);
            }
            else
            {
                viewportPoint = Data.MGS.ActiveCamera.WorldToViewportPoint(Data.aSceneObj[i].GetComponent<Renderer>().bounds.center);
            }

            float loupeY = 0;
            float loupeX = 0;

            // A Helper is looked for only on objects that have children and are not the player;
            // otherwise the bounds point is used directly.
            if (Data.aSceneObj[i].transform.childCount > 0 && Data.aSceneObj[i] != Data.MGS.Player)
            {
                Transform helper = Data.aSceneObj[i].transform.Find("Helper");
                if (helper != null && helper.GetComponent<Renderer>() == null)
                {
                    print("Helper für Objekt " + Data.aSceneObj[i] + " benˆtigt Renderer Component!");
                    helper.gameObject.AddComponent<MeshRenderer>();
                    Vector3 helperPoint = Data.MGS.ActiveCamera.WorldToViewportPoint(helper.GetComponent<Renderer>().bounds.center);
                    loupeY = helperPoint.y;
                    loupeX = helperPoint.x;
                }
                else if (helper != null)
                {
                    normalized = Data.MGS.ActiveCamera.WorldToViewportPoint(helper.GetComponent<Renderer>().bounds.center);
                    loupeY = normalized.y;
                    loupeX = normalized.x;
                }
                else
                {
                    loupeY = viewportPoint.y;
                    loupeX = viewportPoint.x;
                }
            }
            else
            {
                loupeY = viewportPoint.y;
                loupeX = viewportPoint.x;
            }

            go = loupes[loupeCounter];
            go.transform.position = new Vector3(loupeX, loupeY, 3);
            print(Data.aObj[Data.aSceneIndex[i], 1]);
            loupeCounter++;
            if (int.Parse(Data.aObj[Data.aSceneIndex[i], 0]) == 4)
            {
                go.GetComponent<GUI_Texture_Animation>().statePointer = 2;
            }
            else
            {
                go.GetComponent<GUI_Texture_Animation>().statePointer = 1;
            }
            go.GetComponent<GUI_Texture_Animation>().playing = true;
        }
    }

    public void SetHighlights()
    {
        // Snapshots the current camera before drawing, because the character branch reads
        // ActiveCamera.
        ActiveCamera = Data.MGS.ActiveCamera;
        loupeCounter = 0;
        // Starts the countdown that Update runs down.
        highlightCounter = highlightTime;


        DrawHighlights();
    }

    public void HideHighlights()
    {
        highlightCounter = -1;
        // x 1.5 lies past the 0..1 viewport range used for placement, which parks each loupe off
        // screen; its animation is also stopped.
        foreach (GameObject loupe in loupes) { loupe.transform.localPosition = new Vector3(1.5f, loupe.transform.localPosition.y, loupe.transform.localPosition.z); loupe.GetComponent<GUI_Texture_Animation>().playing = false; }
    }

}
