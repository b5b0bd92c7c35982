/*
 * Starts a countdown once this component is enabled: the hint text changes after 0.5 seconds, and
 * the level is lost at 2.5 seconds unless the dinosaur is clicked first.
 */
using UnityEngine;

public class Level39DinosaurController : MonoBehaviour
{
    public TextMesh text = null;
    public Level39Controller level39Controller = null;
    public GameObject dinosaur = null;
    private bool canClick = true;

    void OnEnable()
    {
        Invoke("changeText", 0.5f);
        Invoke("lose", 2.5f);
    }

    private void changeText()
    {
        text.text = "QUICK! TOUCH THE ANGRY DINOSAUR.";
    }

    private void lose()
    {
        if (canClick)
        {
            canClick = false;
            level39Controller.lose();
        }
    }

    void OnMouseUp()
    {
        if (level39Controller.canPlay() && canClick)
        {
            // Cancelling both timers and clearing canClick stops the later lose call from firing
            // after a win.
            CancelInvoke();
            canClick = false;
            level39Controller.win();
        }
    }

    public void reset()
    {
        dinosaur.SetActive(false);
        CancelInvoke();
        canClick = true;
    }
}
