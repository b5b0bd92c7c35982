/*
 * Play flag for the egg level. win reports -1 and lose reports -2 to the game controller, and
 * enabling the level resets its egg, broken egg and dinosaur.
 */
using UnityEngine;

public class Level39Controller : MonoBehaviour
{
    public GameController levelController = null;
    public Level39EggController eggController = null;
    public Level39BrokenEggController brokenEggController = null;
    public Level39DinosaurController dinosaurController = null;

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
        // Only a loss turns input back on, after 0.7 seconds, by method name.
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
        // The resets run in order: egg, then broken egg, then dinosaur. They show the intact egg
        // and hide the other two.
        play();
        eggController.reset();
        brokenEggController.reset();
        dinosaurController.reset();
    }
}
