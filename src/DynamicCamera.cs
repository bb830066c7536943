/*
 * Turns this camera and its linked objects on or off together. When enabled, it also takes the
 * "MainCamera" tag, so Camera.main resolves to it; when disabled, it gives the tag up.
 */
using UnityEngine;

public class DynamicCamera : MonoBehaviour {

    public GameObject[] objects;

	void Start ()
    {

	}

    public void Set(bool val)
    {
        if (val == false)
        {

            // Null entries in the array are skipped rather than touched.
            if (objects != null && objects.Length > 0)
            {
                foreach (GameObject obj in objects)
                {
                    if (obj != null)
                        obj.SetActive(false);
                }
            }

            GetComponent<Camera>().enabled = false;
            tag = "Untagged";
            return;

        }

        if (objects!=null && objects.Length > 0)
        {
            foreach (GameObject obj in objects)
            {
                if (obj != null)
                    obj.SetActive(true);
            }
        }

        GetComponent<Camera>().enabled = true;
        tag = "MainCamera";
    }

}
