/*
 * Clickable item that sends its index to the items controller and then hides itself, whether the
 * pick was right or wrong.
 */
using UnityEngine;

public class Level35ItemController : MonoBehaviour
{
    public Level35Controller level35Controller = null;
    public Level35ItemsController itemsController = null;
    public GameObject item = null;
    public int index = 0;

    void OnMouseUp()
    {
        if (level35Controller.canPlay())
        {
            itemsController.selectItem(index);
            item.SetActive(false);
        }
    }

    public void reset()
    {
        item.SetActive(true);
    }
}
