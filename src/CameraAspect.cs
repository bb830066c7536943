using UnityEngine;

public class CameraAspect : MonoBehaviour {

    Camera thisCamera;
    public enum aspectMode { disabled, seeBoth, seeHeight, seeWidth };

    float currentAspect;
    float originalAspect;

    float actualValue;
    float desiredValue;

    public float setWidth;
    public float setHeight;

    public aspectMode setAspectMode;
    // Use this for initialization
    void Start () {
        thisCamera = GetComponent<Camera>();
        correctAspect();
	}
	
    public void correctAspect()
    {
        // seeHeight keeps the camera unchanged, because Unity keeps the vertical extent fixed
        // already.
        if (setAspectMode != aspectMode.seeHeight && setAspectMode != aspectMode.disabled)
        {     
            //Get our current window aspect ratio
            currentAspect = thisCamera.aspect;
                     
            //Get our original aspect ratio
            originalAspect = setWidth / setHeight;
           
            actualValue = (thisCamera.orthographic) ? (thisCamera.orthographicSize) : (thisCamera.fieldOfView);
            // Example: designed 16/9 ≈ 1.78 on a 4/3 ≈ 1.33 window with orthographic size 5 gives
            // 1.78 / 1.33 × 5 ≈ 6.67. Each call scales the camera's current value again.
            desiredValue = originalAspect / currentAspect * actualValue;

            if (setAspectMode == aspectMode.seeWidth)
            {
                if (thisCamera.orthographic)
                {
                    thisCamera.orthographicSize = desiredValue;
                }
                else
                {
                    thisCamera.fieldOfView = desiredValue;
                }
            }                                              
            
            // seeBoth only widens when the window is narrower than the design. Wider windows keep
            // the full height.
            if (setAspectMode == aspectMode.seeBoth && originalAspect > currentAspect)
            {
                if (thisCamera.orthographic)
                {
                    thisCamera.orthographicSize = desiredValue;
                }
                else
                {
                    thisCamera.fieldOfView = desiredValue;
                }
            }
        }
    }
        
}
