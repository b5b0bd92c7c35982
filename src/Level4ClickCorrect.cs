/*
 * A mouse release on this object wins the level, but only while play is allowed.
 */
using UnityEngine;

public class Level4ClickCorrect : MonoBehaviour
{
    public Level4Controller level4Controller = null;

    void OnMouseUp()
    {
        if (level4Controller.canPlay())
        {
            level4Controller.win();
        }
    }
}
