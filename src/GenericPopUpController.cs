/*
 * Shows one reusable pop-up in two forms: a coin reward with a COLLECT button, and a paid hint
 * with a REVEAL button. Each form writes the title, text, colour, layout and button handler again,
 * so whichever form was shown last never leaks into the next. Revealing a hint reads the coin
 * balance from PlayerPrefs, deducts the hint cost there and sets the game controller's hint flag,
 * so later hint requests leave the pop-up unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUpController : MonoBehaviour 
{
	public UIController 		m_uiController;
	public GameController 		m_gameController;
	public SoundController 		m_soundController;
	public CoinsController 		m_coins;
	public Text					m_genericTittle;
	public RectTransform		m_genericTextTransform;
	public Text					m_genericText;
	public RectTransform		m_genericTransform;
	public Button				m_genericButton;
	public Text					m_genericButtonText;

	/// <summary>
	/// The coins string is only displayed here; the balance shown is refreshed through UpdateCoins,
	/// not changed by this method.
	/// </summary>
	public void OnPopUpGetCoins(string coins)
	{
		m_soundController.playSound(0);
		m_uiController.OnGameEvent("GenericPopUp");
		m_genericTittle.text = "Congratulations";
		m_genericText.text = "+ " + coins;
		m_genericText.color = new Color(1.0f,193.0f/255.0f,7.0f/255.0f);
		// A bottom offset of 180 keeps the text clear of the button area; OnReveal lowers it to 30
		// once the button is hidden.
		m_genericTextTransform.offsetMin = new Vector2(30.0f,180.0f);
		m_genericTransform.sizeDelta = new Vector2(800.0f,350.0f);
		m_genericButton.gameObject.SetActive(true);
		// The button is shared by both forms, so old listeners are cleared first; otherwise one
		// click would run both COLLECT and REVEAL.
		m_genericButton.onClick.RemoveAllListeners();
		m_genericButton.onClick.AddListener(() => OnCollect());
		m_genericButtonText.text = "COLLECT!";
		m_coins.UpdateCoins ();
	}
	public void OnCollect()
	{
		m_uiController.OnPopUpClick(m_genericButton);
	}

	public void OnPopUpHints()
	{
		// Once a hint has been bought the flag is true, and this method leaves the pop-up as it
		// stands.
		if (!m_gameController._hintPass) 
		{			
			m_genericTittle.text = "Solution";
			m_genericText.text = "- " + m_gameController._hintCost.ToString() + " Coins";
			m_genericText.color = new Color (1.0f, 193.0f / 255.0f, 7.0f / 255.0f);
			m_genericTextTransform.offsetMin = new Vector2 (30.0f, 180.0f);
			m_genericTransform.sizeDelta = new Vector2 (800.0f, 350.0f);
			m_genericButton.gameObject.SetActive (true);		
			m_genericButton.onClick.RemoveAllListeners ();
			m_genericButton.onClick.AddListener (() => OnReveal ());
			m_genericButtonText.text = "REVEAL";		
		}
	}

	public void OnReveal()
	{
		// Both the check and the deduction use a default of 50 coins when nothing is stored. For
		// example, 50 coins and a cost of 20 leaves 30.
		if (PlayerPrefs.GetInt ("thq2_coins", 50) >= m_gameController._hintCost) 
		{
			m_soundController.playSound(0);
			m_genericTransform.sizeDelta = new Vector2 (800.0f, 350.0f);
			m_genericTextTransform.offsetMin = new Vector2 (30.0f, 30.0f);
			m_genericText.text = m_gameController._hintText;
			m_genericText.color = new Color(1.0f,1.0f,1.0f);
			m_genericButton.gameObject.SetActive(false);
			PlayerPrefs.SetInt ("thq2_coins", PlayerPrefs.GetInt ("thq2_coins", 50)-m_gameController._hintCost);
			m_coins.UpdateCoins();
			// Setting the flag stops OnPopUpHints from offering the same hint for sale again.
			m_gameController._hintPass = true;
		}
		else 
		{
			m_soundController.playSound (1);
		}
	}
}
