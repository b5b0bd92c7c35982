/*
 * A mouse release on this object loses the level, but only while play is allowed.
 */
using UnityEngine;

public class Level40ClickError : MonoBehaviour
{
    public Level40Controller level40Controller = null;

    void OnMouseUp()
    {
        if (level40Controller.canPlay())
        {
            level40Controller.lose();
        }
    }
}
