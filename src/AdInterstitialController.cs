using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdInterstitialController : MonoBehaviour
{

    private InterstitialAd interstitial;
    private bool canShow;
    private int adsCounter;

    const string _adUnitId = "YOUR_ADMOB_INTERSTITIAL_ID";
    const int _advancesPerAd = 3;
    const float _delay = 30.0f;

    void Awake()
    {
        LoadNewInterstitial();
    }

    void LoadNewInterstitial()
    {
        interstitial = new InterstitialAd(_adUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// Counts level advances and shows the loaded ad every few of them, once canShow is set; a shown
    /// ad clears it and restarts the count.
    /// </summary>
    public void ShowInsterstitial()
    {
        adsCounter++;
        // With three advances per ad and a 30 s delay, the earliest ad is the third advance, later
        // if the timer is still running.
        if (PlayerPrefs.GetInt("thq2_noads", 0) == 0 && canShow && adsCounter >= _advancesPerAd && interstitial.IsLoaded())
        {
            canShow = false;
            adsCounter = 0;
            interstitial.Show();
            LoadNewInterstitial();
        }
    }

    /// <summary>
    /// The first advance after an ad (or after the start) arms canShow, so the next ad waits at least
    /// the delay.
    /// </summary>
    public void ShowDelayedInsterstitial()
    {
        if (!canShow && adsCounter == 1)
        {
            // Invoked by name, so renaming setCanShow silently stops ads. Run after
            // ShowInsterstitial, a counter of 1 means the first advance since the last ad.
            Invoke("setCanShow", _delay);
        }
    }

    void setCanShow()
    {
        canShow = true;
    }

}
