/*
 * Gives a lock piece click handling and movement: a left-button press while this piece is the
 * lock's current 2D object calls Lock.Action, and SetPos starts an eased glide that ends snapped
 * at z -200 with a win check.
 */
using UnityEngine;

public class LockPiece : MonoBehaviour
{
    public Lock scriptLock;
    public int id;
    public float speed = 4.0f;
    public Vector3 target;
    public bool active1;

    public void Start()
    {
        // The object's name must be an integer, because the lock names piece objects by id and
        // clicks are matched against it.
        id = int.Parse(name);
    }

    public void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            if (id == scriptLock.cur2DObj)
            {
                scriptLock.Action(id);
            }
        }





        if (active1)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, target, speed * Time.deltaTime);

            if (Vector3.Distance(target, transform.localPosition) < 5)
            {
                transform.localPosition = new Vector3(target.x, target.y, -200);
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
