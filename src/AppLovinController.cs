/*
 * Starts the AppLovin SDK and shows its preloaded interstitials, both only while the thq2_noads
 * preference is still 0.
 */
using UnityEngine;

public class AppLovinController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("thq2_noads", 0) == 0) {
			AppLovin.SetSdkKey ("YOUR_APPLOVIN_SDK_KEY");
			AppLovin.InitializeSdk ();
		}

	}

	public void ShowInterstitial(){
		if (PlayerPrefs.GetInt ("thq2_noads", 0) == 0 && AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial ();
		}
	}
}
