/*
 * Shows the saved coin count, or 50 when none is saved, in a text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsController : MonoBehaviour {
	public Text m_coinsText;

	// Use this for initialization
	void Start () {

		UpdateCoins ();
	}
	
	public void UpdateCoins(){
		m_coinsText.text = PlayerPrefs.GetInt("thq2_coins",50).ToString();
	}


}
