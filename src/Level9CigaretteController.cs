/*
 * Drag-and-drop piece for the sign level. Dropped inside the sheet's sprite bounds, it snaps to
 * the sheet's centre, locks and adds one to the sign count; dropped anywhere else, it returns to
 * its start and the level is lost.
 */
using UnityEngine;

public class Level9CigaretteController : MonoBehaviour
{
    public Level9Controller level9Controller = null;
    public Level9SignController signController = null;
    public GameObject cigarette = null;
    public GameObject cigaretteRef = null;
    public GameObject sheet = null;
    public SpriteRenderer sheetRenderer = null;

    private Vector3 screenPoint;
    private Vector3 offset;
    private bool canDrag = true;

    void OnMouseDown()
    {
        if (level9Controller.canPlay() && canDrag)
        {
            // Storing the screen depth and the offset from the cursor keeps the piece at the same
            // distance from the pointer while it is dragged.
            screenPoint = Camera.main.WorldToScreenPoint(cigarette.transform.position);
            offset = cigarette.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        }
    }

    void OnMouseDrag()
    {
        if (level9Controller.canPlay() && canDrag)
        {
            Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
            cigarette.transform.position = cursorPosition;
        }
    }

    void OnMouseUp()
    {
        if (level9Controller.canPlay() && canDrag)
        {
            // Bounds.Contains tests the full position, z included, against the renderer's box.
            if (sheetRenderer.bounds.Contains(cigarette.transform.position))
            {
                cigarette.transform.position = sheet.transform.position;
                // Clearing canDrag locks the piece, so it can add to the count only once until
                // reset.
                canDrag = false;
                signController.addCount();
            }
            else
            {
                // reset runs before lose, so the piece is already back home and draggable when
                // play returns after 0.7 seconds.
                reset();
                level9Controller.lose();
            }
        }
    }

    public void reset()
    {
        canDrag = true;
        cigarette.transform.position = cigaretteRef.transform.position;
    }
}
