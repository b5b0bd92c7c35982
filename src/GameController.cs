/*
 * Runs the quiz. It loads the level list once, copies the current round's question, answers,
 * correct index, type, image and hint into the UI and fields, and then checks each answer click. A
 * correct click leads to the next round through the OutcomeManager coroutine, except on the last
 * round, which raises Victory; a wrong click costs a life. _currentRound indexes both _allLevels
 * and the named level objects. SetType must run before SetImage, SetEntry, SetExit and
 * enableCurrentLevel, because all of them branch on _questionType.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class GameController : MonoBehaviour {

    public LivesController m_livesController;
    public UIController m_uiController;
    public AnimationController m_animator;
    public SoundController m_soundPlayer;
    public AdInterstitialController m_inters;
    public CoinsController m_coins;
    public GameObject m_levels;

    [HideInInspector]
    public int _currentRound;
    Level[] _allLevels;


    /// <summary>
    /// Holds the children of m_levels, keyed by object name; enableCurrentLevel looks up the name
    /// that equals the one-based round number.
    /// </summary>
    public Dictionary<string, GameObject> m_levelsDict;

    public GameObject[] _answerObjects = new GameObject[4];
    public Text[] _answerTexts = new Text[4];
    public Button[] _answerButton = new Button[4];
    public Image[] _answerImage = new Image[4];

    public Text _question;

    public GameObject _answerContainer, _levelContainer;

    public Image _gameImage;

	public Image _fart;

    /// <summary>
    /// Type 0 uses a level object, types 1 and 2 use text answers (type 2 also shows the game
    /// image), and type 3 uses image answers. For any other value, SetEntry and SetExit do nothing.
    /// </summary>
    [HideInInspector]
    public int _questionType;

    int _correctAnswer;

    [HideInInspector]
    public int _hintCost;
    [HideInInspector]
    public string _hintText;
    [HideInInspector]
    public bool _hintPass;




    /// <summary>
    /// Dictionary.Add throws if two children share a name. Every level object starts hidden until
    /// enableCurrentLevel shows the current one.
    /// </summary>
    private void Awake()
    {
        _allLevels = XmlController.GetLevels();

        m_levelsDict = new Dictionary<string, GameObject>();

        for (int i = 0; i < m_levels.transform.childCount; i++)
        {
            GameObject go = m_levels.transform.GetChild(i).gameObject;
            m_levelsDict.Add(go.name, go);
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Restarts from round 0 with lives reset and coins refreshed. SetType runs before SetImage and
    /// enableCurrentLevel because both read _questionType.
    /// </summary>
    public void OnStartGame()
    {

        m_livesController.ResetLives();
        m_coins.UpdateCoins();

        _currentRound = 0;
        SetQuestion();
        SetAnswers();
        SetCorrectAnswer();
        SetType();
        SetImage();
        SetHint();
        m_livesController.SetLives();
        _hintPass = false;
        DisableAnswerButtons(false);

        enableCurrentLevel(true);
    }

    public void SetQuestion()
    {
        _question.text = _allLevels[_currentRound].questionText;
    }

    public void SetAnswers()
    {
        // Fills one text per answer in the level. With fewer than four answers, the later slots
        // keep their previous text; with more answers than _answerTexts has slots, the indexing
        // throws IndexOutOfRangeException.
        for (int i = 0; i < _allLevels[_currentRound].Answers.Length; i++)
        {

            _answerTexts[i].text = _allLevels[_currentRound].Answers[i];

        }
    }

    public void SetCorrectAnswer()
    {
        _correctAnswer = _allLevels[_currentRound].correctAnswer;
    }

    public void SetType()
    {
        _questionType = _allLevels[_currentRound].type;
    }

    public void SetImage()
    {
		// Hides _fart every time a round loads, which undoes what OnAnswerClick may have shown.
		_fart.gameObject.SetActive (false);
        if (_questionType == 2)
        {
            _gameImage.gameObject.SetActive(true);
            // The sprite resource is named by the one-based round: round 0 loads "1" and round 11
            // loads "12".
            _gameImage.sprite = Resources.Load<Sprite>((_currentRound + 1).ToString());

        }
        else
        {
            _gameImage.gameObject.SetActive(false);
        }
    }

    public void SetHint()
    {
        _hintText = _allLevels[_currentRound].solution;
        _hintCost = _allLevels[_currentRound].coins;
    }

    /// <summary>
    /// Sets which containers and answer parts are visible for the current type. Passing fromReset
    /// true only sets visibility and skips the entry clips, as ResetAll does.
    /// </summary>
    public void SetEntry(bool fromReset)
    {
        if (_questionType == 0)
        {
            SetLevelAnswer(true, false);
            if (!fromReset)
            {
                m_animator.PlayNextIn();
            }
        }
        else if (_questionType == 1)
        {
            SetLevelAnswer(false, true);
            SetTextImage(false, true);
            if (!fromReset)
            {
                m_animator.PlayNextIn();
            }
        }
        else if (_questionType == 2)
        {
            // Type 2 uses PlayNextAltIn, so the game image enters together with the Alt answer
            // clips.
            SetLevelAnswer(false, true);
            SetTextImage(false, true);
            if (!fromReset)
            {
                m_animator.PlayNextAltIn();
            }
        }
        else if (_questionType == 3)
        {
            // Type 3 shows the answer images and hides the answer texts.
            SetLevelAnswer(false, true);
            SetTextImage(true, false);
            if (!fromReset)
            {
                m_animator.PlayNextIn();
            }
        }
    }

    /// <summary>
    /// Picks the exit clips that pair with SetEntry's entry clips, so type 2 leaves with the Alt
    /// set. It must run before NextQuestion changes _questionType.
    /// </summary>
    public void SetExit()
    {
        if (_questionType == 0)
        {
            m_animator.PlayNextOut();
        }
        else if (_questionType == 1)
        {
            m_animator.PlayNextOut();
        }
        else if (_questionType == 2)
        {
            m_animator.PlayNextAltOut();
        }
        else if (_questionType == 3)
        {
            m_animator.PlayNextOut();
        }
    }

    public void SetLevelAnswer(bool level, bool answer)
    {
        _levelContainer.SetActive(level);
        _answerContainer.SetActive(answer);
    }

    public void SetTextImage(bool image, bool text)
    {
        for (int i = 0; i < _answerImage.Length; i++)
        {
            _answerImage[i].enabled = image;
        }
        for (int i = 0; i < _answerTexts.Length; i++)
        {
            _answerTexts[i].enabled = text;
        }
    }

    /// <summary>
    /// Disables the buttons first, so further clicks are ignored until CheckAnswer or
    /// OutcomeManager enables them again.
    /// </summary>
    public void OnAnswerClick(int buttonId)
    {
        DisableAnswerButtons(true);

		// On round index 12 with button 3, shows _fart; SetImage hides it again when the next
		// round loads.
		if (_currentRound == 12 && buttonId == 3) 
		{
			_fart.gameObject.SetActive (true);
		}

        CheckAnswer(buttonId);
        
    }

    /// <summary>
    /// Compares selected directly with the level's correctAnswer. A correct pick keeps the buttons
    /// locked while the round changes, or raises Victory when this is the last round (index
    /// _allLevels.Length - 1). A wrong pick costs a life and unlocks the buttons for another try.
    /// </summary>
    public void CheckAnswer(int selected)
    {
        if (selected == _correctAnswer)
        {
            m_soundPlayer.playSound(2);
            if (_currentRound < _allLevels.Length - 1)
            {
                StartCoroutine(OutcomeManager());
            }
            else
            {
                m_uiController.OnGameEvent("Victory");
            }
        }
        else
        {
            m_livesController.LoseLife();
            DisableAnswerButtons(false);
        }
    }


    /// <summary>
    /// enableCurrentLevel(false) must run before NextQuestion, because it finds the object to hide
    /// from the old _currentRound and _questionType. After the increment, the same call shows the
    /// new round's object.
    /// </summary>
    IEnumerator OutcomeManager()
    {
        SetExit();
        // Lets the exit clips finish before the content under them changes.
        yield return new WaitForSeconds(0.33f);
        enableCurrentLevel(false);
        NextQuestion();
        m_inters.ShowInsterstitial();
        m_inters.ShowDelayedInsterstitial();

        enableCurrentLevel(true);
        SetEntry(false);
        // Keeps the buttons locked until the entry clips have had the same 0.33 s to play.
        yield return new WaitForSeconds(0.33f);
        DisableAnswerButtons(false);

    }

    /// <summary>
    /// Only type 0 has a level object. Its name is the one-based round, so round 4 looks up "5"; a
    /// missing name is ignored.
    /// </summary>
    public void enableCurrentLevel(bool val)
    {
        if (_questionType == 0)
        {
            GameObject go;
            if(m_levelsDict.TryGetValue("" + (_currentRound + 1), out go))
            {
                go.SetActive(val);
            }
        }
    }

    public void NextQuestion()
    {
        _currentRound++;
        SetQuestion();
        SetAnswers();
        SetCorrectAnswer();
        SetType();
        SetImage();
        SetHint();
        _hintPass = false;

    }

    /// <summary>
    /// Reloads the current round without changing _currentRound, so play restarts on the same
    /// question with lives reset. SetEntry(true) sets visibility without playing entry clips.
    /// </summary>
    public void ResetAll()
    {
        m_livesController.ResetLives();
        SetQuestion();
        SetAnswers();
        SetCorrectAnswer();
        SetType();
        SetImage();
        SetHint();
        m_coins.UpdateCoins();
        
        _hintPass = false;
        SetEntry(true);
        m_livesController.SetLives();
    }


    /// <summary>
    /// Passing true makes every button in _answerButton non-interactable; passing false makes them
    /// interactable again.
    /// </summary>
    public void DisableAnswerButtons(bool disable)
    {
        if (disable)
        {
            for (int i = 0; i < _answerButton.Length; i++)
            {
                _answerButton[i].interactable = false;

            }
        }
        else
        {
            for (int i = 0; i < _answerButton.Length; i++)
            {
                _answerButton[i].interactable = true;
            }
        }

    }




}
