/*
 * A mouse release here loses the level, but only while play is allowed.
 */
using UnityEngine;

public class Level4ClickError : MonoBehaviour
{
    public Level4Controller level4Controller = null;

    void OnMouseUp()
    {
        if (level4Controller.canPlay())
        {
            level4Controller.lose();
        }
    }
}
