/*
 * Tracks a fixed number of lives for each level attempt. It animates a life icon out on each loss
 * and restarts the level after a delay while lives remain. It lights the hint button once at most
 * one life is left and raises a game-over event when lives reach zero. SetLives must run before
 * LoseLife, because it sets the count that LoseLife decrements.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LivesController : MonoBehaviour 
{
	public UIController    m_uiController;
	public GameController  m_gameController;
	public SoundController m_soundPlayer;
	public Sprite 		   lifeOn;
	public Sprite 		   lifeOff;
	public Animation[] 	   livesAnimation;
	public Image[]	 	   livesImages;
	public RectTransform[] livesTransform;
	const   int			   _setLives = 3;
	const   int			   _setSpeed = 2;
	int     			   currentLives;
	[Space(30)]
	public Image           m_hintButton;
	public Sprite          m_hintOff;
	public Sprite          m_hintOn;

	void Awake()
	{
		// Every Animation in the array must contain both the "LifeEntry" and "LifeExit" clips.
		for (int x =0; x < livesAnimation.Length; x++)
		{
			livesAnimation[x]["LifeEntry"].speed = _setSpeed;
	 		livesAnimation[x]["LifeExit"].speed = _setSpeed;
		}
	}
		
	public void SetLives()
	{
		currentLives = _setLives;
		m_hintButton.sprite = m_hintOff;
		StartCoroutine (LifeEntryAnimation());
	}

	/// <summary>
	/// Icons enter one after another, 0.1 s apart, after a 0.35 s start delay.
	/// </summary>
	IEnumerator LifeEntryAnimation()
	{
		yield return new WaitForSeconds (0.35f);
		for (int x = 0; x < livesAnimation.Length; x++) 
		{
			livesAnimation [x].Play ("LifeEntry");
			yield return new WaitForSeconds (0.1f);
		}
	}

	public int GetCurrentLives()
	{
		return currentLives;
	}

	public void LoseLife()
	{
		// With 3 lives, the first loss leaves 2 and animates icon 2, then the level resets. The
		// next leaves 1, resets again and turns the hint on. The third leaves 0, skips the reset
		// and schedules game over.
		currentLives--;
		if (currentLives >= 0) 
		{
			m_soundPlayer.playSound (1);
			livesAnimation [currentLives].Play ("LifeExit");
			m_uiController.OnGameEvent("LifeLost");
			if (currentLives > 0) 
			{
				// No reset at zero lives, so the level is not reloaded under the game-over screen.
				Invoke ("ResetLevel", 0.66f);
			}	
			if (currentLives <= 1)
			{
				m_hintButton.sprite = m_hintOn;
			}
		}
		if (currentLives == 0)
		{
			Invoke ("OnGameOver", 0.50f);
		}
	}

	public void ResetLives()
	{
		// livesImages and livesTransform must be at least as long as livesAnimation, since this
		// loop uses its length as the bound for all three.
		for (int x = 0; x < livesAnimation.Length; x++) 
		{			
			livesImages [x].sprite = lifeOff;
			livesTransform [x].localScale = new Vector3 (0.2f, 0.2f, 0.2f);
		}
	}

	void ResetLevel()
	{
		// Disabling and then enabling the level is how it restarts.
		m_gameController.enableCurrentLevel (false);
		m_gameController.enableCurrentLevel (true);
	}

	void OnGameOver()
	{
		m_uiController.OnGameEvent ("GameOver");
	}
}
