/*
 * Play flag for the train level. win reports -1 and lose reports -2 to the game controller, and
 * enabling the level resets grandma, the train and the stop object.
 */
using UnityEngine;

public class Level7Controller : MonoBehaviour
{
    public GameController levelController = null;
    public Level7GrandMaController grandMaController = null;
    public Level7TrainController trainController = null;
    public Level7StopController stopController = null;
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
        play();
        // The resets put grandma back at her reference spot and show her, restart the train from
        // its start, and return the stop object.
        grandMaController.reset();
        trainController.reset();
        stopController.reset();
    }
}
