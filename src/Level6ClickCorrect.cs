/*
 * A mouse release on this object wins the level, but only while play is allowed.
 */
using UnityEngine;

public class Level6ClickCorrect : MonoBehaviour
{
    public Level6Controller level6Controller = null;

    void OnMouseUp()
    {
        if (level6Controller.canPlay())
        {
            level6Controller.win();
        }
    }
}
