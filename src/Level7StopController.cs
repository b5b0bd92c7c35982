/*
 * Draggable stop object. It follows the cursor the same way grandma does, but any mouse release
 * while play is allowed loses the level.
 */
using UnityEngine;

public class Level7StopController : MonoBehaviour
{
    public Level7Controller level7Controller = null;
    public GameObject stop = null;
    public GameObject stopRef = null;

    private Vector3 screenPoint;
    private Vector3 offset;

    void OnMouseDown()
    {
        if (level7Controller.canPlay())
        {
            // The screen depth and cursor offset are stored at press time so the drag keeps the
            // object's original distance from the pointer.
            screenPoint = Camera.main.WorldToScreenPoint(stop.transform.position);
            offset = stop.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        }
    }

    void OnMouseDrag()
    {
        if (level7Controller.canPlay())
        {
            Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
            stop.transform.position = cursorPosition;
        }
    }

    void OnMouseUp()
    {
        if (level7Controller.canPlay())
        {
            // A release loses no matter where the object was dropped.
            level7Controller.lose();
        }
    }

    public void reset()
    {
        // reset moves the object back but, unlike grandma's reset, does not change whether it is
        // active.
        stop.transform.position = stopRef.transform.position;
    }
}
