/*
 * A mouse release here loses the level, but only while play is allowed.
 */
using UnityEngine;

public class Level5ClickError : MonoBehaviour
{
    public Level5Controller level5Controller = null;

    void OnMouseUp()
    {
        if (level5Controller.canPlay())
        {
            level5Controller.lose();
        }
    }
}
