/*
 * Checks that items are picked in index order 1, 2, 3, 4. The fourth correct pick wins, and any
 * pick out of order loses.
 */
using UnityEngine;

public class Level35ItemsController : MonoBehaviour
{
    public Level35Controller level35Controller = null;
    public Level35ItemController[] items = null;

    private int currentSelectedIndex = 0;

    public void selectItem(int index)
    {
        // Example: after picks 1 and 2, currentSelectedIndex is 2, so index 3 moves the sequence
        // on and index 4 loses.
        if (index == currentSelectedIndex + 1)
        {
            currentSelectedIndex = index;
            if (currentSelectedIndex == 4)
            {
                level35Controller.win();
            }
        }
        else
        {
            level35Controller.lose();
        }
    }

    public void reset()
    {
        currentSelectedIndex = 0;
        for (int c = 0; c < items.Length; c++)
        {
            items[c].reset();
        }
    }
}
