/*
 * Moves the train along local x toward 9.76 at 3 units per second. Reaching that point hides the
 * train and wins, while touching the collider named Grand Ma stops the train and loses.
 */
using UnityEngine;

public class Level7TrainController : MonoBehaviour
{
    public Level7Controller level7Controller = null;
    public GameObject train = null;
    public GameObject trainRef = null;
    public GameObject grandMa = null;
    private bool moving = false;

    void Update()
    {
        if (moving)
        {
            train.transform.localPosition = Vector3.MoveTowards(train.transform.localPosition, new Vector3(9.76f, train.transform.localPosition.y, train.transform.localPosition.z), 3 * Time.deltaTime);
            // MoveTowards never overshoots its target, so x lands on 9.76 and this check passes on
            // the frame the train arrives.
            if (Mathf.Approximately(train.transform.localPosition.x, 9.76f))
            {
                moving = false;
                train.SetActive(false);
                level7Controller.win();
            }
        }
    }

    public void reset()
    {
        // reset places the train by world position from trainRef, while the movement above works
        // in local position.
        train.transform.position = trainRef.transform.position;
        train.SetActive(true);
        moving = true;
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "Grand Ma")
        {
            grandMa.SetActive(false);
            // After the loss the train stays stopped until reset sets moving again.
            moving = false;
            level7Controller.lose();
        }
    }
}
