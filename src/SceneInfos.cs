/*
 * Holds per-scene settings set in the inspector: the camera list, playable character, walk mesh,
 * scroll widths, and sound and display flags. On Start, an unset width of 0 becomes 1024. When
 * testCameras is on, Init attaches a DynamicCamera to each listed camera, setting the default one
 * to true and the rest to false.
 */
using UnityEngine;
using Enums;

public class SceneInfos : MonoBehaviour
{
    //references to the scene's cameras. are instantiated by the script that holds the camera and then passes a reference.

    public Camera defaultCamSetting;

    public int startScrolledPixel = -1;
    public GameObject PlayableCharacter;
    public GameObject WalkMeshPlane;
    public GameObject defaultWayPoint;

    //Scene Categories
    public bool isCloseUp = false;                 //selbe Kameraeinstellung trotz info-Anzeige      
    public bool noInventar = false;                //gleiche Kameraeinstellung; Inventar nicht einblenden
    public bool noInterface = false;
    public bool scrollableScreen = false;
    public int sceneScreenWidth = 0;
    public int scrollWidthLeft = 0;
    public int scrollWidthRight = 0;
    public bool forceSeperateSides = false;
    public GameObject colorMap;
    public Texture2D colorTex;
    /// <summary>
    /// color is static, so every SceneInfos shares one value and the last one written wins.
    /// </summary>
    public static Color color;
    public float walkSoundVolume = 1.0f;
    public float shadowDistance = -1.0f;
    public walkSoundTypes walkSoundType;
    public WalkMeshScript walkMesh;
    public GameObject walkMeshCenter;

    public bool CombinedCameraSystem;

	public bool testCameras;
	public Camera[] camSettings;		//Speichert aktive Kameras
	

    public void Start()
    {
        if (sceneScreenWidth == 0)
        {
            sceneScreenWidth = 1024;
        }        
        if (testCameras)
        {
            Init();
        }
        

    }


    public void Init()
    {
        DynamicCamera cam = defaultCamSetting.gameObject.GetComponent<DynamicCamera>();

        // A DynamicCamera is added only when the camera has none, so calling Init again reuses the
        // existing components.
        if (cam == null)
        {
            cam = defaultCamSetting.gameObject.AddComponent<DynamicCamera>();
        }
        cam.Set(true);

        if (camSettings != null && camSettings.Length > 0)
        {
            foreach (Camera c in camSettings)
            {
                // The default camera is skipped here even if it also appears in camSettings, so it
                // keeps Set(true) and is not overwritten with false.
                if (c != defaultCamSetting)
                {
                    cam = c.gameObject.GetComponent<DynamicCamera>();
                    if (cam == null)
                    {
                       
                        cam = c.gameObject.AddComponent<DynamicCamera>();
                    }
                    
                    cam.Set(false);

                }
            }
        }

    }

    //@new walk sound system
    public string prefabPath;
}
