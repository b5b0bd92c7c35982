/*
 * A mouse release on this object wins the level, but only while play is allowed.
 */
using UnityEngine;

public class Level40ClickCorrect : MonoBehaviour
{
    public Level40Controller level40Controller = null;

    void OnMouseUp()
    {
        if (level40Controller.canPlay())
        {
            level40Controller.win();
        }
    }
}
