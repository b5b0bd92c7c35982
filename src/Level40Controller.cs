/*
 * Play flag that this level's click handlers check first. win reports -1 and lose reports -2 to
 * the game controller, and both switch play off.
 */
using UnityEngine;

public class Level40Controller : MonoBehaviour
{
    public GameController levelController = null;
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
        // Only a loss turns input back on, after 0.7 seconds; Unity calls play by its method name.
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
    }
}
