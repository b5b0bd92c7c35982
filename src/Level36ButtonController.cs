/*
 * Button with a press and release: pressing swaps the up sprite for the down one, and releasing
 * swaps them back and sends buttonId to the code check.
 */
using UnityEngine;

public class Level36ButtonController : MonoBehaviour
{
    public Level36Controller level36Controller = null;
    public Level36ButtonsController buttonsController = null;
    public GameObject buttonDown = null;
    public GameObject buttonUp = null;
    public int buttonId = 0;

    void OnMouseDown()
    {
        if (level36Controller.canPlay())
        {
            buttonUp.SetActive(false);
            buttonDown.SetActive(true);
        }
    }

    void OnMouseUp()
    {
        if (level36Controller.canPlay())
        {
            buttonDown.SetActive(false);
            buttonUp.SetActive(true);
            // The code is checked only on release, so a press with no release adds no digit.
            buttonsController.checkCode(buttonId);
        }
    }
}
