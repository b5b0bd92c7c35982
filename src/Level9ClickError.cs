/*
 * A mouse release here loses the level, but only while play is allowed.
 */
using UnityEngine;

public class Level9ClickError : MonoBehaviour
{
    public Level9Controller level9Controller = null;
    void OnMouseUp()
    {
        if (level9Controller.canPlay())
        {
            level9Controller.lose();
        }
    }
}
