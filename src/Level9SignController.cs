/*
 * Counts the pieces locked onto the sheet. Each piece adds once, because it stops dragging after
 * it locks, so the third lock wins.
 */
using UnityEngine;

public class Level9SignController : MonoBehaviour
{
    public Level9Controller level9Controller = null;
    public Level9LineController lineController = null;
    public Level9CircleController circleController = null;
    public Level9CigaretteController cigaretteController = null;
    private int count = 0;

    public void reset()
    {
        // Zeroing the count together with resetting the three pieces keeps the count equal to the
        // number of pieces locked.
        count = 0;
        lineController.reset();
        circleController.reset();
        cigaretteController.reset();
    }

    public void addCount()
    {
        count++;
        if (count == 3)
        {
            level9Controller.win();
        }
    }
}
