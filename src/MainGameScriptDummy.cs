/*
 * Moves a character's NavMeshAgent to where a left click lands. It tries a direct ray test on the
 * walk mesh first and a 2D fallback second, and a click that matches neither throws an exception.
 */
using UnityEngine;

public class MainGameScriptDummy : MonoBehaviour {

    public GameObject character;
    public WalkMeshScript walkMeshScript;

	// Update is called once per frame
	public void Update () {


        if (Input.GetMouseButtonUp(0))
        {

            RaycastHit hit;
            hit = new RaycastHit();
            if (walkMeshScript.TryShot(Input.mousePosition, out hit))
            {
             
                // The direct hit is flattened onto the y = 0 plane, so a point (3, 1.2, 5) becomes
                // (3, 0, 5); the fallback's point is used as it is returned.
                Vector3 destination = new Vector3(hit.point.x, 0f, hit.point.z);
                character.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(destination);
            }
            else
            {
                if (walkMeshScript.FindWalkMeshVia2D(Input.mousePosition, out hit))
                {
                   
                    character.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(hit.point);
                }
                else
                {
                    throw new System.Exception(string.Concat("Klick bei  ", Input.mousePosition, " führte nicht zum WalkMesh!"));
                }
            }
        }
	}
}
