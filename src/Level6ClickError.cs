/*
 * A mouse release here loses the level, but only while play is allowed.
 */
using UnityEngine;

public class Level6ClickError : MonoBehaviour
{
    public Level6Controller level6Controller = null;

    void OnMouseUp()
    {
        if (level6Controller.canPlay())
        {
            level6Controller.lose();
        }
    }
}
