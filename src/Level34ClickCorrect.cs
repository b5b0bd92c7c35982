/*
 * A mouse release on this object wins the level, but only while play is allowed.
 */
using UnityEngine;

public class Level34ClickCorrect : MonoBehaviour
{
    public Level34Controller level34Controller = null;

    void OnMouseUp()
    {
        if (level34Controller.canPlay())
        {
            level34Controller.win();
        }
    }
}
