/*
 * Counts launches in PlayerPrefs until the player has rated, and shows the rating pop-up when the
 * count reaches 3. A count above 3 resets it to 0, so the pop-up comes back on the third, seventh
 * and eleventh launches. Choosing Later resets the count; choosing OK marks the game as rated,
 * which stops all counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsController : MonoBehaviour 
{	
	public AnimationController m_animator;
	public GameObject 		   m_rateUsContainer;

	void Start()
	{
		if (PlayerPrefs.GetInt ("thq2_rated", 0) == 0) 
		{
			PlayerPrefs.SetInt ("thq2_rateUs", PlayerPrefs.GetInt ("thq2_rateUs", 0) + 1);
			if (PlayerPrefs.GetInt ("thq2_rateUs", 0) == 3) 
			{
				Invoke ("ShowRateUs", 0.5f);
			} 
			else if (PlayerPrefs.GetInt ("thq2_rateUs", 0) > 3) 
			{
				PlayerPrefs.SetInt ("thq2_rateUs", 0);
			}
		}
	}

	public void ShowRateUs()
	{
		m_rateUsContainer.SetActive (true);
		m_animator.RateUsIn();
	}

	public void HidePopUp()
	{
		m_animator.RateUsOut();
		// The 0.33 s delay lets the exit animation finish before the container is deactivated.
		Invoke ("DisableRateUs", 0.33f);
	}

    public void DisableRateUs()
    {
        m_rateUsContainer.SetActive(false);
    }

	public void OnLater()
	{
		HidePopUp ();
		PlayerPrefs.SetInt ("thq2_rateUs", 0);
	}

	public void OnOk()
	{
		OnRateClick.OnRateButtonClick ();
		PlayerPrefs.SetInt ("thq2_rated", 1);
		Invoke ("DisableRateUs",0.33f);
	}
}
