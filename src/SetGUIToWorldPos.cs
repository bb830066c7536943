/*
 * Component whose only content is one inspector-assigned GameObject reference.
 */
using UnityEngine;

public class SetGUIToWorldPos : MonoBehaviour {

    public GameObject referenceObj;

}
