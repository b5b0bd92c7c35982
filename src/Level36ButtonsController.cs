/*
 * Builds the entered code one button id at a time and compares it with a fixed code. A full match
 * wins, a correct prefix moves the buttons to new spots, and anything else loses.
 */
using UnityEngine;

public class Level36ButtonsController : MonoBehaviour
{
    public Level36Controller level36Controller = null;
    public GameObject[] buttons = null;
    public GameObject[] buttonsRef = null;

    private int offset = 0;
    private string code = "1223";
    private string currentCode = string.Empty;

    public void checkCode(int index)
    {
        // The int id is added to the string as a digit, so ids 1 and then 2 give "12".
        currentCode += index;
        if (code == currentCode)
        {
            level36Controller.win();
        }
        else if (code.Substring(0, currentCode.Length) == currentCode)
        {
            // The entry is still a prefix of the code, such as "12" against "1223", so the buttons
            // are rotated to new spots.
            changeButtons();
        }
        else
        {
            level36Controller.lose();
        }
    }

    private void changeButtons()
    {
        offset++;
        for (int c = 0; c < buttons.Length; c++)
        {
            // With offset 1, button 0 moves to ref 1, button 1 to ref 2 and button 2 to ref 0; the
            // index wraps every three refs.
            buttons[c].transform.position = buttonsRef[(c + offset) % 3].transform.position;
        }
    }

    public void reset()
    {
        currentCode = string.Empty;
        offset = 0;
        for (int c = 0; c < buttons.Length; c++)
        {
            buttons[c].transform.position = buttonsRef[c].transform.position;
        }
    }
}
