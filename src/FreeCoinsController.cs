using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the free-coins button clickable only while there is a network to fetch the video over.
/// </summary>
public class FreeCoinsController : MonoBehaviour
{
    public Button button;

    void Update()
    {
        button.interactable = CheckInternetConnection.InternetStatus();
    }
}
