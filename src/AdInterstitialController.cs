using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdInterstitialController : MonoBehaviour
{

    private InterstitialAd interstitial;
    private bool canShow;
    private int adsCounter;

    void Awake()
    {
    }

    void LoadNewInterstitial()
    {
    }

    public void ShowInsterstitial()
    {
    }

    public void ShowDelayedInsterstitial()
    {
    }

    void setCanShow()
    {
        canShow = true;
    }

}
