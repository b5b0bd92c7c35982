/*
 * A mouse release here loses the level, but only while play is allowed.
 */
using UnityEngine;

public class Level7ClickError : MonoBehaviour
{
    public Level7Controller level7Controller = null;

    void OnMouseUp()
    {
        if (level7Controller.canPlay())
        {
            level7Controller.lose();
        }
    }
}
