/*
 * Turns a mouse click into a hit on colliders in the layers mask, even when the click lands beside
 * them. WalkMesh keeps the polygon's screen bounds as 0..1 fractions, filled by
 * CalculateScreenpoints, and converts them once into the camera rectangle and safe frame in the
 * Cam properties. FindWalkMeshVia2D first casts a ray through the mouse; on a miss, CalculateClick
 * pulls the point into the bounds and notes the side it came from, and Approximination steps
 * through nearby pixels, casting a ray each step, until one hits or the bounds are left. cam must
 * be set first, as rays and Cam bounds use it.
 */
using UnityEngine;

public class WalkMeshScript : MonoBehaviour{
    

    /// <summary>
    /// Pixel distance between tries in Approximination; it has to be non-zero, since at zero a
    /// search never leaves its position and never ends.
    /// </summary>
    public float stepLength = 5f ;
    [System.Serializable]
    public class WalkMesh{
        public Camera _cam;
        public GameObject cube;
        public GameObject mark;
        public float screenYMin;
        public float screenYMax;
        public float screenXMin;
        public float screenXMax;
        public bool camAdjusted = false;
        private float _screenYMinCam = 0;
        private float _screenYMaxCam = 0;
        private float _screenXMinCam = 0;
        private float _screenXMaxCam = 0;

        public bool showBoxesWhenCalculate = false;

        /// <summary>
        /// Each of the four Cam getters computes all four cached values on first use and sets
        /// camAdjusted, so the others then return their cache. Y maps into the camera rectangle:
        /// screenYMin 0.2 with rect height 0.8 and y 0.1 gives 0.26. X is scaled by the safe-frame
        /// width w and centered by (1 - w)/2: 0.1 with w 0.9 gives 0.09 + 0.05 = 0.14.
        /// </summary>
        public float screenYMinCam{
            get{
                if (camAdjusted) return _screenYMinCam;
                float widthUsedInSafeCam = ( 1 - GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame);
                _screenYMinCam = screenYMin * _cam.rect.height + _cam.rect.y;
                _screenYMaxCam = screenYMax * _cam.rect.height + _cam.rect.y;
                _screenXMinCam = screenXMin * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame + widthUsedInSafeCam /2 ;
                _screenXMaxCam = screenXMax * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame + widthUsedInSafeCam/2 ;
                // Later changes to the camera rectangle or widthPercentUsedInSafeFrame go unseen
                // until camAdjusted is cleared, which the cam setter does.
                camAdjusted = true;
                return _screenYMinCam;
            }
        }

        public float screenYMaxCam{
            get{
                if (camAdjusted) return _screenYMaxCam;
                float widthUsedInSafeCam = ( 1 - GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame);
                _screenYMinCam = screenYMin * _cam.rect.height + _cam.rect.y;
                _screenYMaxCam = screenYMax * _cam.rect.height + _cam.rect.y;
                _screenXMinCam = screenXMin * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame + widthUsedInSafeCam /2 ;
                _screenXMaxCam = screenXMax * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame + widthUsedInSafeCam/2 ;
                camAdjusted = true;
                return _screenYMaxCam;
            }
        }

        public float screenXMinCam{
            get{
                if (camAdjusted) return _screenXMinCam;
                float widthUsedInSafeCam = ( 1 - GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame);
                _screenYMinCam = screenYMin * _cam.rect.height + _cam.rect.y;
                _screenYMaxCam = screenYMax * _cam.rect.height + _cam.rect.y;
                _screenXMinCam = screenXMin * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame + widthUsedInSafeCam /2 ;
                _screenXMaxCam = screenXMax * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame + widthUsedInSafeCam/2 ;
                camAdjusted = true;
                return _screenXMinCam;
            }
        }

        public float screenXMaxCam{
            get{
                if (camAdjusted) return _screenXMaxCam;
                float widthUsedInSafeCam = ( 1 - GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame);
                _screenYMinCam = screenYMin * _cam.rect.height + _cam.rect.y;
                _screenYMaxCam = screenYMax * _cam.rect.height + _cam.rect.y;
                _screenXMinCam = screenXMin * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame + widthUsedInSafeCam /2 ;
                _screenXMaxCam = screenXMax * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame + widthUsedInSafeCam/2 ;
                camAdjusted = true;
                return _screenXMaxCam;
            }
        }

        /// <summary>
        /// Projects the 2D points, taken as X and Z around polygonPosition, through _camera and
        /// stores their screen extent divided by dimension, clamped to 0..1. With dimension 1000 x
        /// 500 and points at x 200 and 1200, screenXMin is 0.2 and screenXMax 1.2, clamped to 1.
        /// camAdjusted is left as it is, so Cam values already cached keep their numbers.
        /// </summary>
        public void CalculateScreenpoints(Vector2[] points, Vector3 polygonPosition, Camera _camera, Vector2 dimension) {
            // This parent for debug boxes and marks is made on every call and destroyed at the end
            // unless showBoxesWhenCalculate is on.
            GameObject boxParent = new GameObject();
            // Minimums start at the full dimension and maximums at 0, so with no points the result
            // is min 1 and max 0.
            screenYMin = dimension.y;
            screenYMax = 0;
            screenXMin = dimension.x;
            screenXMax = 0;
            int index = 0;
            foreach (Vector2 point in points) {
                Vector3 worldPoint = new Vector3(point.x, 0, point.y) + polygonPosition;
                if (showBoxesWhenCalculate) {
                    GameObject box = Object.Instantiate<GameObject>(cube, worldPoint, Quaternion.identity);
                    box.name = index.ToString();
                    box.transform.parent = boxParent.transform;
                }
                Vector3 screenPoint = _camera.WorldToScreenPoint(worldPoint);
                if (showBoxesWhenCalculate) {
                    MonoBehaviour.print(index + " : " + screenPoint.x + " | " + screenPoint.y);
                    MonoBehaviour.print(index + " : " + screenPoint.x / dimension.x + " | " + screenPoint.y / dimension.y);
                }
                index++;
                if (screenPoint.x > screenXMax) screenXMax = screenPoint.x;
                if (screenPoint.y > screenYMax) screenYMax = screenPoint.y;
                if (screenPoint.x < screenXMin) screenXMin = screenPoint.x;
                if (screenPoint.y < screenYMin) screenYMin = screenPoint.y;
            }
            screenXMax /= dimension.x;
            screenXMin /= dimension.x;
            screenYMax /= dimension.y;
            screenYMin /= dimension.y;
            if (screenXMax > 1) screenXMax = 1;
            if (screenYMax > 1) screenYMax = 1;
            if (screenXMin < 0) screenXMin = 0;
            if (screenYMin < 0) screenYMin = 0;
            if (showBoxesWhenCalculate) {
                GameObject markXMin = Object.Instantiate<GameObject>(mark);
                markXMin.transform.position = new Vector3(screenXMin, 0.5f, 3f);
                markXMin.name = index.ToString();
                markXMin.transform.parent = boxParent.transform;
                GameObject markXMax = Object.Instantiate<GameObject>(mark);
                markXMax.transform.position = new Vector3(screenXMax, 0.5f, 3f);
                markXMax.name = index.ToString();
                markXMax.transform.parent = boxParent.transform;
                GameObject markYMin = Object.Instantiate<GameObject>(mark);
                markYMin.transform.position = new Vector3(0.5f, screenYMin, 3f);
                markYMin.name = index.ToString();
                markYMin.transform.parent = boxParent.transform;
                GameObject markYMax = Object.Instantiate<GameObject>(mark);
                markYMax.transform.position = new Vector3(0.5f, screenYMax, 3f);
                markYMax.name = index.ToString();
                markYMax.transform.parent = boxParent.transform;
            }
            if (!showBoxesWhenCalculate) {
                Object.DestroyImmediate(boxParent);
            }
        }

    }

     public WalkMesh walkMesh;

    private Camera _cam;

    /// <summary>
    /// Setting the camera also hands it to walkMesh and clears camAdjusted, so the Cam bounds are
    /// recomputed on next read.
    /// </summary>
    public Camera cam{
        get{
            return _cam;
        }
        set{
            walkMesh._cam = value;
            _cam = value;
            walkMesh.camAdjusted = false ;
        }
    }

    /// <summary>
    /// Only colliders on these layers count as hits in TryShot, and so in the whole search.
    /// </summary>
    public LayerMask layers ;

    
	// Use this for initialization
	void Start () {
        // Only the renderer is switched off; the object stays active.
        gameObject.GetComponent<Renderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Returns true with info set to the hit when the ray at the mouse, or the search near it,
    /// hits; on false info is a default RaycastHit. Both steps read Input.mousePosition.
    /// </summary>
    public bool FindWalkMeshVia2D(Vector3 position, out RaycastHit info) {
       RaycastHit raycastHit ;

        //Berechne alle, die auf dem Geometriepfad ist.
        if (TryShot(Input.mousePosition,out raycastHit, false)) {
            info = raycastHit;
            return true ;
        }

        // relativePosition stays (0,0) for a click already inside the bounds, which sends
        // Approximination to its four-direction search.
        Vector2 relativePosition = new Vector2(0,0);
        //Berechne Punkt am Rand des Bildabschnitts
       
        Vector3 clickPoint = CalculateClick(Input.mousePosition,out relativePosition);






        //Näherer Punkt am Kreis
        if (Approximination(clickPoint, relativePosition, out raycastHit))
        {
            info = raycastHit;
            return true;

        }
        info = raycastHit;
        return false;

        
    }

    public bool TryShot(Vector3 position, out RaycastHit info) {
        return TryShot(position, out info, false);
    }

    public bool TryShot(Vector3 position, out RaycastHit info, bool adjust) {
        RaycastHit raycastHit;


        // The ray runs from cam through the screen pixel for up to 200000 units.
        if (Physics.Raycast(cam.ScreenPointToRay(position), out raycastHit, 200000f, layers)) {
            info = raycastHit;
            return true ;
        }
        info = new RaycastHit();
        return false ;
    }

    /// <summary>
    /// Divides the click by the screen size, clamps it into the Cam bounds, marks the clamped side
    /// per axis as -1, 0 or 1, and returns pixels with z 0. On a 1000 x 500 screen a click at (950,
    /// 100) with screenXMaxCam 0.9 and screenYMinCam 0.3 becomes (900, 150, 0) with relative (1,
    /// -1).
    /// </summary>
    public Vector3 CalculateClick(Vector3 clickPosition, out Vector2 relativePosition) {

        //normieren
        float _screenXPosition = clickPosition.x / Screen.width;
        float _screenYPosition = clickPosition.y / Screen.height;
        
        
        Vector2 relative = new Vector2(0,0);

        if (_screenXPosition > walkMesh.screenXMaxCam) {
            _screenXPosition = walkMesh.screenXMaxCam;
            relative = new Vector2(1,0);
        }

        else if (_screenXPosition < walkMesh.screenXMinCam) {
            _screenXPosition = walkMesh.screenXMinCam;
            relative = new Vector2(-1, 0);
        }

        if (_screenYPosition > walkMesh.screenYMaxCam) {
            _screenYPosition = walkMesh.screenYMaxCam;
            relative = new Vector2(relative.x, 1);

        }
        else if (_screenYPosition < walkMesh.screenYMinCam) {
            _screenYPosition = walkMesh.screenYMinCam;
            relative = new Vector2(relative.x,-1);

        }


        relativePosition = relative;

        clickPosition = new Vector3(_screenXPosition*Screen.width, _screenYPosition*Screen.height,0);
        print ("ClickPosition - Absolut : " + clickPosition);

        return clickPosition;
    }



    public bool Approximination(Vector3 clickPoint, Vector2 relativePosition,out RaycastHit info){
        
        // A zero step makes the first try the clamped point itself, and changeDirection true lets
        // the search turn and shift.
        return Approximination(clickPoint, relativePosition, out info, true, new Vector3(0,0,0));
    }
    
    /// <summary>
    /// Recursive search in screen pixels: each call moves by step and fires a ray. Steps are
    /// stepLength pixels (5), so crossing 100 pixels takes 20 nested calls. Beside the box at a
    /// height inside it, each column is searched downward and then upward.
    /// </summary>
    public bool Approximination(Vector3 clickPoint, Vector2 relativePosition, out RaycastHit info, bool changeDirection, Vector3 step) {
        RaycastHit raycastHit ;
        info = new RaycastHit();
        Vector3 newPosition = clickPoint + step ;

        Vector3 clickPointFixed = new Vector3(newPosition.x / Screen.width, newPosition.y / Screen.height, 1);
        // Leaving the Cam bounds is what ends each straight walk.
        if (clickPointFixed.x < walkMesh.screenXMinCam  || clickPointFixed.x > walkMesh.screenXMaxCam  || clickPointFixed.y < walkMesh.screenYMinCam || clickPointFixed.y > walkMesh.screenYMaxCam ) {
            return false;
        }

       if (TryShot(newPosition,out raycastHit)) {
            info = raycastHit;

            return true;

        }
        //Oben
        if (relativePosition.x == 0 && relativePosition.y > 0) {
            // A click above the box walks straight down; with changeDirection false no branch
            // turns it.
            return Approximination(newPosition, relativePosition, out info, false, new Vector3(0,1,0) * -(stepLength));
        }
        //Unten
        else if (relativePosition.x == 0 && relativePosition.y < 0) {
            return Approximination(newPosition, relativePosition, out info, false, new Vector3(0,1,0) * (stepLength));
        }

        //Obere zwei Quadranten
        else if (relativePosition.x > 0 && relativePosition.y > -1) {

            //Controll-Radius
            if (Approximination(newPosition, relativePosition, out info, false, new Vector3(0,1,0) * - (stepLength))) {
                return true;
            }
            // Relative (0, -1) makes this walk go straight up, as in the below-the-box case.
            if (changeDirection && relativePosition.y == 0 && Approximination(newPosition, new Vector2(0, -1), out info, false, new Vector3(0,1,0) * (stepLength))) {
                return true;
            }
            // Nothing in this column: restart one step further left with a fresh zero step; from x
            // 900 with stepLength 5 the next column is x 895.
            return changeDirection && Approximination(clickPoint + new Vector3(1, 0, 0) * -stepLength, relativePosition, out info, true, new Vector3(0, 0, 0));
        }
        else if (relativePosition.x < 0 && relativePosition.y > -1) {

            // Left of the box the same search runs mirrored, shifting one step right after the
            // column.
            if (Approximination(newPosition, relativePosition, out info, false, new Vector3(0, 1, 0) * -(stepLength))) {
                return true;
            }
            else if (changeDirection && relativePosition.y == 0 && Approximination(newPosition, new Vector2(0, -1), out info, false, new Vector3(0, 1, 0) * (stepLength))) {
                return true;
            }
            else if (changeDirection && Approximination(clickPoint + new Vector3(1, 0, 0) * (stepLength), relativePosition, out info, true, new Vector3(0, 0, 0) )) {
                return true;
            }

        }
        else if (relativePosition.x < 0 && relativePosition.y < 0) {
            //Controller-Radius
            if (Approximination(newPosition, relativePosition, out info, false, new Vector3(0, 1, 0) * (stepLength))) {
                return true;
            }
            else if (changeDirection && Approximination(clickPoint + new Vector3(1, 0, 0) * (stepLength), relativePosition, out info, true, new Vector3(0, 0, 0) )) {
                return true;
            }

        }
        else if (relativePosition.x > 0 && relativePosition.y < 0) {
            // Below a corner the column is only walked up before shifting sideways; this branch
            // shifts left, the one before it right.
            if (Approximination(newPosition, relativePosition, out info, false, new Vector3(0, 1, 0) * (stepLength))) {
                return true;
            }
           
             else if ( changeDirection && Approximination(clickPoint + new Vector3(-1, 0, 0) * (stepLength), relativePosition, out info, true, new Vector3(0, 0, 0))) {
                                         return true;
                                     }
        }


        else if (!changeDirection) {
            // A straight walk inside the bounds keeps its step until it hits or leaves them.
            return Approximination(newPosition, relativePosition, out info, false, step);
        }
        else {
            // For a click inside the bounds, walks straight down, up, right and left in that
            // order; the first hit wins.
            if (changeDirection && Approximination(newPosition, relativePosition, out info, false, new Vector3(0,1,0) * (-stepLength))) {
                return true;
            }
            else if (changeDirection && Approximination(newPosition, relativePosition, out info, false, new Vector3(0,1,0) * ( stepLength))) {
                return true;
            }
            else if (changeDirection && Approximination(newPosition, relativePosition, out info, false, new Vector3(1,0,0) * ( stepLength))) {
                return true;
            }
            else if (changeDirection && Approximination(newPosition, relativePosition, out info, false, new Vector3(1,0,0) * (-stepLength))) {
                return true;
            }
        }


        // Also the result of the left and lower-corner branches when all their tries fail.
        return false;
    }

}
