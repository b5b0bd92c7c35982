/*
 * A single button that must be released exactly four times. The fourth release schedules a win
 * four seconds later, and a fifth release before then cancels it and loses.
 */
using UnityEngine;

public class Level37ButtonController : MonoBehaviour
{
    public Level37Controller level37Controller = null;
    public GameObject buttonDown = null;
    public GameObject buttonUp = null;
    private int count = 0;
    private bool canClick = true;

    void OnMouseDown()
    {
        if (level37Controller.canPlay() && canClick)
        {
            buttonUp.SetActive(false);
            buttonDown.SetActive(true);
        }
    }

    void OnMouseUp()
    {
        if (level37Controller.canPlay() && canClick)
        {
            buttonDown.SetActive(false);
            buttonUp.SetActive(true);
            count++;
            if (count == 4)
            {
                // win checks play and canClick again when it fires, so it does nothing if the
                // level stopped or a fifth release came first.
                Invoke("win", 4);
            }
            else if (count > 4)
            {
                // canClick stays false until reset, so every later press is ignored.
                canClick = false;
                CancelInvoke();
                level37Controller.lose();
            }
        }
    }

    private void win()
    {
        if (level37Controller.canPlay() && canClick)
        {
            level37Controller.win();
        }
    }

    public void reset()
    {
        count = 0;
        canClick = true;
        CancelInvoke();
    }
}
