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
            // 1.78 / 1.33 × 5 ≈ 6.67. The field of view is an angle, so the tangent of its half is
            // scaled: 60° becomes 2 × atan(1.33 × tan 30°) ≈ 75.2°. Each call scales the camera's
            // current value again.
            desiredValue = (thisCamera.orthographic) ? (originalAspect / currentAspect * actualValue) : (2 * Mathf.Atan(originalAspect / currentAspect * Mathf.Tan(actualValue * Mathf.Deg2Rad / 2)) * Mathf.Rad2Deg);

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
