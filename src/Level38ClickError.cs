/*
 * A mouse release on this object loses the level, but only while play is allowed.
 */
using UnityEngine;

public class Level38ClickError : MonoBehaviour
{
    public Level38Controller level38Controller = null;

    void OnMouseUp()
    {
        if (level38Controller.canPlay())
        {
            level38Controller.lose();
        }
    }
}
