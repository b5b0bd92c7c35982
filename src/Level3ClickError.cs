/*
 * A mouse release here loses the level, but only while play is allowed.
 */
using UnityEngine;

public class Level3ClickError : MonoBehaviour
{
    public Level3Controller level3Controller = null;

    void OnMouseUp()
    {
        if (level3Controller.canPlay())
        {
            level3Controller.lose();
        }
    }
}
