/*
 * Lets the player drag the grandma object while play is allowed. reset moves her back to the
 * reference spot and shows her again, since the train hides her on contact.
 */
using UnityEngine;

public class Level7GrandMaController : MonoBehaviour
{
    public Level7Controller level7Controller = null;
    public GameObject grandMa = null;
    public GameObject grandMaRef = null;

    private Vector3 screenPoint;
    private Vector3 offset;

    void OnMouseDown()
    {
        if (level7Controller.canPlay())
        {
            // Keeping the object's screen depth and its offset from the cursor makes the object
            // keep its place relative to the pointer, instead of jumping so its centre sits under
            // it.
            screenPoint = Camera.main.WorldToScreenPoint(grandMa.transform.position);
            offset = grandMa.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        }
    }

    void OnMouseDrag()
    {
        if (level7Controller.canPlay())
        {
            Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            // Turning the cursor back into world space at the stored depth and adding the offset
            // keeps the grab point fixed during the drag.
            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
            grandMa.transform.position = cursorPosition;
        }
    }

    public void reset()
    {
        grandMa.transform.position = grandMaRef.transform.position;
        grandMa.SetActive(true);
    }
}
