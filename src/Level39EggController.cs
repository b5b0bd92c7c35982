/*
 * Clicking the intact egg swaps it for the broken egg. reset shows the egg again and restores the
 * opening text.
 */
using UnityEngine;

public class Level39EggController : MonoBehaviour
{
    public Level39Controller level39Controller = null;
    public GameObject egg = null;
    public GameObject brokenEgg= null;
    public TextMesh text = null;

    void OnMouseUp()
    {
        if (level39Controller.canPlay())
        {
            brokenEgg.SetActive(true);
            egg.SetActive(false);
        }
    }

    public void reset()
    {
        egg.SetActive(true);
        text.text = "STAY CALM!";
    }
}
