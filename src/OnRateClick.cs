using UnityEngine;

public class OnRateClick : MonoBehaviour
{
    /// <summary>
    /// Opens the game's page in the store, found by the app's identifier.
    /// </summary>
    public static void OnRateButtonClick()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
