/*
 * Serializable data holders describe a scene: placed sprite objects, per-camera settings and
 * waypoints, with `SceneManager_Data` keeping the values of the current selection as fields on a
 * component. The `settingX` fields of `Setting` and the `selectedX` fields of `SceneManager_Data`
 * share their names and types, so one side's values can be copied onto the other field by field.
 * Its methods have empty bodies, so all state lives in the public fields that Unity serializes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SceneManagerClasses {
    [System.Serializable]
    public class _SceneObjects {
        /// <summary>
        /// One sprite placed in a setting, with its transform, rendering, tagging and size values.
        /// </summary>
        public bool active;
        public string name;
        public Vector3 position;
        public float rotation;
        public GameObject sprite;
        public SpriteRenderer renderer;
        public Sprite spriteTexture;
        /// <summary>
        /// A new object starts one sorting step above order 0.
        /// </summary>
        public int orderInLayer = 1;
        public float scaling;
        public string tag = "Untagged";
        /// <summary>
        /// The int 0 converts implicitly to a `LayerMask` with no layers set.
        /// </summary>
        public LayerMask layer = 0;
        public float dist;
        public float width;
        public float height;
        public OffsetMode objectOffset;
        public bool dynamicStatus;
    }

    [System.Serializable]
    public class Setting {
        public float settingScale = 1.0f;
        public bool foldout_active;
        public string settingName;
        public string camName;
            
        public float settingHeight;
        public float settingWidth;
        /// <summary>
        /// Starts at 1 to match the one-slot array below, whose slot stays null until a sprite is
        /// assigned.
        /// </summary>
        public int settingBackgroundElementsNumber = 1;
        public Sprite[] settingBackgroundSprite = new Sprite[ 1 ];

        public Vector3 settingCamPosition_raw = Vector3.zero;
        public Vector3 settingCamPosition = Vector3.zero;
        public Vector3 settingCamTarget_raw = Vector3.zero;
        public Vector3 settingCamRotation = Vector3.zero;
        public bool scrollableSettingCam;
        public Color settingCameraColor;
        public bool settingCamColor_noDefault;
        public bool settingPositionMode;
        public float setting_vFoV;


        public int settingIndex;
        public int settingCounter;
        public List<_SceneObjects> settingObjectsList;
    }

    [System.Serializable]
    public class Waypoints {
        public bool active;
        public string name;
        public Vector2 position;
        public bool trueAction_falseLookat;
    }


    public class SceneManager_Data : MonoBehaviour {

        #region VARS
        public float sceneHeight;
        public float sceneWidth;
        public float selectedScale = 1.0f;

        public int selectedBackgroundElementsNumber = 1;
        public Sprite[] selectedBackgroundSprite = new Sprite[ 1 ];

        public bool scrollableCam;
        public Color selectedCameraColor;
        public bool camColor_noDefault;

        public Vector3 selectedCamPosition;
        public Vector3 selectedCamTarget_raw;
        public Vector3 selectedCamRotation;
        public Vector3 selectedCamPosition_raw;
        public bool selectedPositionMode;
        public float selected_vFoV;

        public int selectedIndex;
        public int counter;
        public int settingsCount;
        public List<_SceneObjects> selectedObjectsList;
        public List<Setting> settingsList;


        /// <summary>
        /// The array has one slot, and that slot holds null rather than an empty list until a list
        /// is assigned to it.
        /// </summary>
        public List<Waypoints>[] selectedMeshpoints = new List<Waypoints>[ 1 ];
        public List<Waypoints> selectedWaypoints;
        public int waypointsCounter;
        /// <summary>
        /// `meshpointsCounter` and `meshpointIndex` each start with one slot set to 0, parallel to
        /// the single `selectedMeshpoints` slot.
        /// </summary>
        public int[] meshpointsCounter = new int[ 1 ];
        public int waypointIndex;
        public int[] meshpointIndex = new int[ 1 ];

        public int meshNumber;
        #endregion


        #region PRIVATE FUNCION
        private void Create ( ) {
        }
        #endregion

        #region UNITY FUNCTIONS
        void Awake ( ) {

        }
        void Start ( ) {

        }

        // Update is called once per frame
        void Update ( ) {

        }
        #endregion

        void GetData ( ) {
        }
    }
}
