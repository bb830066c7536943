using UnityEngine;

public class FPS_Counter : MonoBehaviour
{
    /// <summary>
    /// Seconds between display refreshes; the shown value is the average over all frames within one
    /// interval.
    /// </summary>
    public float updateInterval = 0.5f;
    float accum = 0;   // FPS accumulated over the interval
    float frames = 0;  // Frames drawn over the interval
    float timeleft; // Left time for current interval

    public void Start()
    {
        // Disables the component when the object has no GUIText, so Update never runs without a
        // text to write into.
        if (!GetComponent<GUIText>())
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    public void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds its instantaneous rate scaled by timeScale; e.g. 0.02 s frames at
        // timeScale 1 add 50 each, and 25 of them over half a second average to "50.00".
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            GetComponent<GUIText>().text = (accum / frames).ToString("f2");
            // Any overshoot past zero is dropped, so each interval restarts at its full length.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
public class NoDestroy : MonoBehaviour
{
    public void Start()
    {
        // Keeps the whole object alive across scene loads.
        DontDestroyOnLoad(transform.gameObject);
    }
}
public class ActionTouchButton : TouchButton
{
    public void Start() { }

    public void Initialize()
    {
        SetState(State.Off);
    }

    /// <summary>
    /// Forwards a click to the virtual ActionMouseUp, which subclasses override to act on it.
    /// </summary>
    public void ReportClick() //I know its not proper interface registration but for a simple game its okay.
    {
        ActionMouseUp();
    }

    public void Update()
    {

    }

    public void CheckState()
    {
        // Every state other than Highlight falls back to InActive, so only a highlighted button
        // keeps its look.
        if (state != State.Highlight) SetState(State.InActive);
    }

    public virtual void ActionMouseUp()
    {

    }
}
public class Character
{
    public string unityName;
    public string displayName;

    /// <summary>
    /// The first argument becomes displayName and the second becomes unityName.
    /// </summary>
    public Character(string shownName, string name)
    {
        this.displayName = shownName;
        this.unityName = name;
    }
}
public class CharacterScript : MonoBehaviour
{

    public Vector2 screenPos;
    public Vector2 screenPosNew;
    public MainGameScript MGS;
    public Color color;
    public float factor;
    public GameObject refer;
    public GameObject refer2;

    public void Start()
    {

        // Update dereferences MGS every frame, so Data.MGS must be set before this Start runs.
        MGS = Data.MGS;

    }

    public void Update()
    {
        screenPos = MGS.ActiveCamera.WorldToViewportPoint(gameObject.transform.position);
        screenPos.x = screenPos.x * Screen.width;
        screenPos.y = screenPos.y * Screen.height;
        print("NEU");
        print(screenPos);
        print(screenPos.y + " - " + MGS.ActiveCamera.WorldToViewportPoint(MGS.colorMap.transform.position).y * Screen.height + " + " + (MGS.colorMap.transform.localScale.z / 2));

        // Moves the character's pixel position into the colour map's frame by subtracting the
        // map's on-screen centre and adding half its local scale; e.g. character at x 400, map
        // centre at 300 and scale x 200 give 400 - 300 + 100 = 200. The local scale x and z serve
        // as the map's size in pixels.
        screenPosNew.x = screenPos.x - (MGS.ActiveCamera.WorldToViewportPoint(MGS.colorMap.transform.position).x * Screen.width) + MGS.colorMap.transform.localScale.x / 2;
        screenPosNew.y = screenPos.y - (MGS.ActiveCamera.WorldToViewportPoint(MGS.colorMap.transform.position).y * Screen.height) + (MGS.colorMap.transform.localScale.z / 2);

        print(screenPosNew);

        // The main texture must be a Texture2D; the grayscale of that pixel (0 black to 1 white)
        // dims the map colour.
        factor = ((Texture2D)(MGS.colorMap.gameObject.GetComponent<Renderer>().material.mainTexture)).GetPixel((int)screenPosNew.x, (int)screenPosNew.y).grayscale;
        print(factor);
        print(color.ToString());

        // Alpha keeps its previous value; only RGB follows factor.
        color.r = MGS.colorMapColor.r * factor;
        color.g = MGS.colorMapColor.g * factor;
        color.b = MGS.colorMapColor.b * factor;
        print(color.ToString());

        // All three child meshes must exist under this object, since the result of Find is used
        // directly.
        gameObject.transform.Find("Nina_Body_MESH").gameObject.GetComponent<Renderer>().material.SetColor("_Emission", color);
        gameObject.transform.Find("Nina_Head_MESH").gameObject.GetComponent<Renderer>().material.SetColor("_Emission", color);
        gameObject.transform.Find("Nina_Teeth_MESH").gameObject.GetComponent<Renderer>().material.SetColor("_Emission", color);


    }
}

public class DetectKlickMasks : MonoBehaviour
{
    Ray ray;      //***************************************************************
    //* \var ray
    //* \brief Object Variable
    //*
    //* In This Variable we will save the ray which we need
    //* to do the rayCast
    //*
    //************/

    RaycastHit hit;
    //***************************************************************
    //* \var hit
    //* \brief Object RaycastHit
    //*
    //* In This Variable we will save the RayCastHit which we need
    //* to do the rayCast
    //*
    //************/

    Texture2D textureMap;

    Vector2 pixelUV;    //position of Rect in texture
    GameObject maskHit;
    Color maskHitColor;    //the color which is in the pixel from the raycast
    bool whileEND = false;

    private GameObject[] ignoredObjects;
    public GameObject gui;

    private void GetMaskColor()
    {
        textureMap = (Texture2D)hit.transform.GetComponent<Renderer>().material.mainTexture;
        pixelUV = hit.textureCoord;
        // textureCoord is in the 0..1 range; scaling by the size gives pixels, e.g. (0.5, 0.25) on
        // a 256x256 map reads pixel (128, 64) after rounding down.
        pixelUV.x *= textureMap.width;
        pixelUV.y *= textureMap.height;
        maskHitColor = textureMap.GetPixel(Mathf.FloorToInt(pixelUV.x), Mathf.FloorToInt(pixelUV.y));
    }

    private void GetNextRayHit()
    {
        // Hides the current hit by tagging it and moving it to layer 2, which Unity raycasts
        // ignore by default, then casts the same ray again to reach the next mask behind it.
        hit.collider.gameObject.tag = "IgnoredRC";
        hit.collider.gameObject.layer = 2;
        if (Physics.Raycast(ray, out hit) && hit.collider.gameObject.layer == 11)
        {
            GetMaskColor();
        }
        else
        {
            // Nothing else to peel: either the ray hit nothing or it hit something outside layer
            // 11.
            whileEND = true;
        }
    }

    private void ResetIgnored()
    {
        // Undoes every hide made by GetNextRayHit. Layer 11 is the only layer ever hidden, so
        // restoring it is exact.
        whileEND = false;
        ignoredObjects = GameObject.FindGameObjectsWithTag("IgnoredRC");
        for (int i = 0; i < ignoredObjects.Length; i++)
        {
            ignoredObjects[i].tag = "Untagged";
            ignoredObjects[i].layer = 11;
        }
    }
    private void Update()
    {
        // Runs first so that objects hidden in the last frame can be hit again.
        ResetIgnored();

        gui.GetComponent<GUIText>().text = "";
        ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit) && hit.collider.gameObject.layer == 11)
        {
            GetMaskColor();
            // Peels masks front to back until a pixel that is exactly white is found or the ray
            // runs out of layer-11 hits.
            while (maskHitColor != Color.white && !whileEND)
            {
                GetNextRayHit();
            }
            if (maskHitColor == Color.white)
            {
                // The object whose mask is white under the cursor shows its name in the GUI text.
                gui.GetComponent<GUIText>().text = hit.collider.gameObject.name;
                ResetIgnored();
            }
        }
    }

}
