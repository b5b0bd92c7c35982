/*
 * Play flag for the sign level. win reports -1 and lose reports -2 to the game controller, and a
 * loss turns input back on after 0.7 seconds.
 */
using UnityEngine;

public class Level9Controller : MonoBehaviour
{
    public GameController levelController = null;
    public Level9SignController signController = null;
    private bool bCanPlay = true;

    public bool canPlay()
    {
        return bCanPlay;
    }

    public void win()
    {
        stop();
        levelController.CheckAnswer(-1);
    }

    public void lose()
    {
        stop();
        levelController.CheckAnswer(-2);
        Invoke("play", 0.7f);
    }

    public void stop()
    {
        bCanPlay = false;
    }

    public void play()
    {
        bCanPlay = true;
    }

    void OnEnable()
    {
        play();
        // Enabling the level zeroes the sign count and sends all three pieces back to their
        // starts.
        signController.reset();
    }
}
