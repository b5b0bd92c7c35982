/*
 * Clicking the broken egg hides it and shows the dinosaur. reset only hides the broken egg and
 * leaves the dinosaur to its own controller.
 */
using UnityEngine;

public class Level39BrokenEggController : MonoBehaviour
{
    public Level39Controller level39Controller = null;
    public GameObject brokenEgg = null;
    public GameObject dinosaur= null;

    void OnMouseUp()
    {
        if (level39Controller.canPlay())
        {
            dinosaur.SetActive(true);
            brokenEgg.SetActive(false);
        }
    }

    public void reset()
    {
        brokenEgg.SetActive(false);
    }
}
