/*
 * Once SetPos is called, moves the object toward a target each frame, covering speed × deltaTime
 * of the remaining distance per step. Within 5 units it snaps to the target x and y, stops, and
 * asks the lock to check for a win.
 */
using UnityEngine;

public class LockMove : MonoBehaviour
{
    public Lock scriptLock;
    public float speed = 4.0f;
    public Vector3 target;
    public bool active1 = false;

    public void Start()
    {
        target = transform.localPosition;
    }

    public void Update()
    {

        if (active1)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, target, speed * Time.deltaTime);

            if (Vector3.Distance(target, transform.localPosition) < 5)
            {
                transform.localPosition = new Vector3(target.x, target.y, transform.localPosition.z);
                active1 = false;
                scriptLock.GetWin();

            }
        }
    }

    public void SetPos(float xPos, float yPos)
    {
        target.x = xPos;
        target.y = yPos;
        active1 = true;
    }


}
