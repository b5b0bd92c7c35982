/*
 * Drives the game's screen transitions through legacy Animation components. It sets each clip's
 * playback speed once, when Start calls InitAnimationSpeed. It then offers one method per
 * transition that starts clips by name. Composite methods such as PlayIn and PlayNextAltOut start
 * clips on several components in one call, so those panels move together. Each Out method plays
 * the Exit clips of the same components that its In method enters.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	public Animation m_menuAnimatior;

	public Animation m_answerAnimator;
	public Animation m_levelAnimator;
	public Animation m_topAnimator;
	public Animation m_questionAnimator;
	public Animation m_gameImageAnimator;

	public Animation m_genericPopUpAnimator;
	public Animation m_inApsPopUpAnimator;
	public Animation m_rateUsAnimator;
	public Animation m_gameOverAnimator;
	public Animation m_victoryAnimator;

	public Animation m_lostLifeAnimator;

	/// <summary>
	/// These are multipliers for AnimationState.speed, where 1 is the clip's authored rate.
	/// InitAnimationSpeed uses _tripleSpeed and the product of two of these constants.
	/// </summary>
	const float _halfSpeed = 0.5f;
	const int _normalSpeed = 1;
	const float _oneHalfSpeed = 1.5f;
	const int _doubleSpeed = 2;
	const float _twoHalfSpeed = 2.5f;
	const int _tripleSpeed = 3;
	const float _threeHalfSpeed = 3.5f;
	const int _quadSpeed = 4;

	// Use this for initialization
	void Start () {

		InitAnimationSpeed ();
	}
	/// <summary>
	/// The indexer finds each clip by name, so these strings must match the clip names on each
	/// component. Every entry and exit clip runs at triple speed: a clip authored at one second
	/// lasts about 0.33 s, the same as each wait in GameController.OutcomeManager.
	/// </summary>
	public void InitAnimationSpeed(){
		m_menuAnimatior ["MenuEntry"].speed = _tripleSpeed;
		m_menuAnimatior ["MenuExit"].speed = _tripleSpeed;

		m_answerAnimator ["AnswersEntry"].speed = _tripleSpeed;
		m_answerAnimator ["AnswersExit"].speed = _tripleSpeed;
		m_answerAnimator ["AnswersEntryAlt"].speed = _tripleSpeed;
		m_answerAnimator ["AnswersExitAlt"].speed = _tripleSpeed;

		m_levelAnimator ["LevelsEntry"].speed = _tripleSpeed;
		m_levelAnimator ["LevelsExit"].speed = _tripleSpeed;

		m_topAnimator ["TopEntry"].speed = _tripleSpeed;
		m_topAnimator ["TopExit"].speed = _tripleSpeed;

		m_questionAnimator ["QuestionEntry"].speed = _tripleSpeed;
		m_questionAnimator ["QuestionExit"].speed = _tripleSpeed;

		m_gameImageAnimator ["GameImageEntry"].speed = _tripleSpeed;
		m_gameImageAnimator ["GameImageExit"].speed = _tripleSpeed;

		m_genericPopUpAnimator ["GenericPopUpEntry"].speed = _tripleSpeed;
		m_genericPopUpAnimator ["GenericPopUpExit"].speed = _tripleSpeed;

		m_inApsPopUpAnimator ["InApsEntry"].speed = _tripleSpeed;
		m_inApsPopUpAnimator ["InApsExit"].speed = _tripleSpeed;

		m_rateUsAnimator ["RateUsEntry"].speed = _tripleSpeed;
		m_rateUsAnimator ["RateUsExit"].speed = _tripleSpeed;

		m_gameOverAnimator ["GameOverEntry"].speed = _tripleSpeed;
		m_gameOverAnimator ["GameOverExit"].speed = _tripleSpeed;

		m_victoryAnimator ["VictoryEntry"].speed = _tripleSpeed;
		m_victoryAnimator ["VictoryExit"].speed = _tripleSpeed;

		// The lost-life clip runs at 2 × 2.5 = 5, faster than the screen transitions.
		m_lostLifeAnimator ["LostLifeIdle"].speed = _doubleSpeed*_twoHalfSpeed;
	}


	public void MenuIn(){
		m_menuAnimatior.Play ("MenuEntry");
	}

	public void MenuOut(){
		m_menuAnimatior.Play ("MenuExit");
	}

	/// <summary>
	/// Enters only the top bar and the question, and leaves the level and answer panels as they
	/// are.
	/// </summary>
	public void PlayInLimited(){
		m_topAnimator.Play ("TopEntry");
		m_questionAnimator.Play ("QuestionEntry");
	}

	public void PlayOutLimited(){
		m_topAnimator.Play ("TopExit");
		m_questionAnimator.Play ("QuestionExit");
	}

	/// <summary>
	/// Starts clips on four separate components in the same frame, so the whole game screen enters
	/// at once. On each component, Play stops any other clip in that layer, such as a half-finished
	/// exit.
	/// </summary>
	public void PlayIn(){
		m_topAnimator.Play ("TopEntry");
		m_levelAnimator.Play ("LevelsEntry");
		m_answerAnimator.Play ("AnswersEntry");
		m_questionAnimator.Play ("QuestionEntry");
	}

	public void PlayOut(){
		m_topAnimator.Play ("TopExit");
		m_levelAnimator.Play ("LevelsExit");
		m_answerAnimator.Play ("AnswersExit");
		m_questionAnimator.Play ("QuestionExit");
	}

	/// <summary>
	/// Works like PlayIn without the top bar. GameController's SetEntry calls it between questions
	/// while the top bar stays on screen.
	/// </summary>
	public void PlayNextIn(){
		m_levelAnimator.Play ("LevelsEntry");
		m_answerAnimator.Play ("AnswersEntry");
		m_questionAnimator.Play ("QuestionEntry");
	}

	public void PlayNextOut(){
		m_levelAnimator.Play ("LevelsExit");
		m_answerAnimator.Play ("AnswersExit");
		m_questionAnimator.Play ("QuestionExit");
	}

	/// <summary>
	/// GameController uses this for question type 2. It adds the game image clip and uses the Alt
	/// answer clips in place of the normal ones.
	/// </summary>
	public void PlayNextAltIn(){
		m_gameImageAnimator.Play ("GameImageEntry");
		m_levelAnimator.Play ("LevelsEntry");
		m_answerAnimator.Play ("AnswersEntryAlt");
		m_questionAnimator.Play ("QuestionEntry");
	}

	public void PlayNextAltOut(){
		m_gameImageAnimator.Play ("GameImageExit");
		m_levelAnimator.Play ("LevelsExit");
		m_answerAnimator.Play ("AnswersExitAlt");
		m_questionAnimator.Play ("QuestionExit");
	}

	public void GenericIn(){
		m_genericPopUpAnimator.Play ("GenericPopUpEntry");
	}

	public void GenericOut(){
		m_genericPopUpAnimator.Play ("GenericPopUpExit");
	}

	public void InApsIn(){
		m_inApsPopUpAnimator.Play ("InApsEntry");
	}

	public void InApsOut(){
		m_inApsPopUpAnimator.Play ("InApsExit");
	}

	public void RateUsIn(){
		m_rateUsAnimator.Play ("RateUsEntry");
	}

	public void RateUsOut(){
		m_rateUsAnimator.Play ("RateUsExit");
	}

	public void GameOverIn(){
		m_gameOverAnimator.Play ("GameOverEntry");
	}

	public void GameOverOut(){
		m_gameOverAnimator.Play ("GameOverExit");
	}

	public void VictoryIn(){
		m_victoryAnimator.Play ("VictoryEntry");
	}

	public void VictoryOut(){
		m_victoryAnimator.Play ("VictoryExit");
	}

	/// <summary>
	/// Plays the lost-life clip at the speed of 5 set in InitAnimationSpeed. It has no matching
	/// exit method.
	/// </summary>
	public void LostLifeEntry(){
		m_lostLifeAnimator.Play ("LostLifeIdle");
	}
}
