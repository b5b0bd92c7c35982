/*
 * Switches the game's screen panels in response to named events, pairing each panel move with the
 * matching clip in AnimationController and calling GameController for the game side. A leaving
 * panel is queued in _leaving, and a coroutine deactivates it once the exit time has passed,
 * unless PanelIn has taken it back in the meantime. Event names that no case lists are ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Moves the screen panels on the game's events. A panel comes in with SetActive(true) and its entry
/// clip, and goes out with its exit clip, deactivated once that has played.
/// </summary>
public class UIController : MonoBehaviour
{
    public GameController m_gameController;
    public AnimationController m_animator;
    public AppLovinController m_appLovin;

    public GameObject m_menuContainer;
    public GameObject m_gameContainer;
    public GameObject m_genericPopUpContainer;
    public GameObject m_gameOverContainer;
    public GameObject m_victoryContainer;

    /// <summary>
    /// The number of seconds a leaving panel stays active for its exit clip; the clips themselves
    /// are not measured.
    /// </summary>
    const float _exitTime = 0.33f;
    /// <summary>
    /// Panels whose exit is pending. Only an entry in this list lets the delayed deactivation go
    /// ahead.
    /// </summary>
    List<GameObject> _leaving = new List<GameObject>();

    public void OnGameEvent(string gameEvent)
    {
        switch (gameEvent)
        {
            case "Play":
                m_animator.MenuOut();
                PanelOut(m_menuContainer);
                PanelIn(m_gameContainer);
                m_animator.PlayIn();
                m_gameController.OnStartGame();
                m_gameController.SetEntry(true);
                break;
            case "LifeLost":
                m_animator.LostLifeEntry();
                break;
            case "GameOver":
                PanelIn(m_gameOverContainer);
                m_animator.GameOverIn();
                break;
            case "YesButton":
                m_animator.GameOverOut();
                PanelOut(m_gameOverContainer);
                m_gameController.ResetAll();
                // A stage is shown again so that it starts over, as after a lost life.
                m_gameController.enableCurrentLevel(false);
                m_gameController.enableCurrentLevel(true);
                break;
            case "Victory":
                m_animator.PlayOut();
                PanelOut(m_gameContainer);
                PanelIn(m_victoryContainer);
                m_animator.VictoryIn();
                break;
            case "GenericPopUp":
                PanelIn(m_genericPopUpContainer);
                m_animator.GenericIn();
                break;
            case "Menu":
                // Each panel is taken out only if it is active, so Menu works from game over, from
                // victory or from the game. An interstitial shows only when leaving the game over
                // panel.
                if (m_gameOverContainer.activeSelf)
                {
                    m_animator.GameOverOut();
                    PanelOut(m_gameOverContainer);
                    m_appLovin.ShowInterstitial();
                }
                if (m_victoryContainer.activeSelf)
                {
                    m_animator.VictoryOut();
                    PanelOut(m_victoryContainer);
                }
                if (m_gameContainer.activeSelf)
                {
                    m_animator.PlayOut();
                    PanelOut(m_gameContainer);
                }
                // The current stage is hidden on every return to the menu.
                m_gameController.enableCurrentLevel(false);
                PanelIn(m_menuContainer);
                m_animator.MenuIn();
                break;
        }
    }

    public void OnPopUpClick(Button button)
    {
        m_animator.GenericOut();
        PanelOut(m_genericPopUpContainer);
    }

    void PanelIn(GameObject container)
    {
        // A panel called back in before its exit has played stays on screen.
        _leaving.Remove(container);
        container.SetActive(true);
    }

    void PanelOut(GameObject container)
    {
        _leaving.Add(container);
        StartCoroutine(DisableAfterExit(container));
    }

    IEnumerator DisableAfterExit(GameObject container)
    {
        yield return new WaitForSeconds(_exitTime);
        // For example, with PanelOut at 0 s and PanelIn at 0.2 s, Remove finds nothing at 0.33 s
        // and the panel stays on. Remove drops a single entry, so after two PanelOut calls there
        // are two entries and both coroutines deactivate the panel.
        if (_leaving.Remove(container))
        {
            container.SetActive(false);
        }
    }
}
