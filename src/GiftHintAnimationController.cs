/*
 * Switches two gift animations every frame between a shaking clip and an idle clip. It plays the
 * shaking clip while the free-coins button is interactable and the idle clip otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftHintAnimationController : MonoBehaviour 
{	
	public FreeCoinsController m_freeCoinsController;
	public Image 			   m_mainGiftImage;
	public Image 			   m_gameGiftImage;
	public Animation           m_mainGiftAnimator;
	public Animation           m_gameGiftAnimator;

	/// <summary>
	/// Each of the four clips plays at twice its normal speed.
	/// </summary>
	const int _speed = 2;

	void Awake()
	{
		m_mainGiftAnimator["MainGiftIdle"].speed = _speed;
		m_mainGiftAnimator["MainGiftTrumble"].speed = _speed;
		m_gameGiftAnimator["GameGiftIdle"].speed = _speed;
		m_gameGiftAnimator["GameGiftTrumble"].speed = _speed;
	}

	void Update()
	{		
		// This is checked every frame, so the animation follows the button's state without any
		// event wiring.
		if (m_freeCoinsController.button.interactable)
		{
			PlayGiftAnim();
		}
		else
		{			
			PlayGiftIdle();
		}
	}

	void PlayGiftAnim()
	{
		m_mainGiftAnimator.Play ("MainGiftTrumble");
		m_gameGiftAnimator.Play ("GameGiftTrumble");
	}	

	void PlayGiftIdle()
	{
		m_mainGiftAnimator.Play ("MainGiftIdle");
		m_gameGiftAnimator.Play ("GameGiftIdle");
	}
}
