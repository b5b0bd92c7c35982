/*
 * Shows a Unity Ads rewarded video and, once it finishes, grants the outcome picked by the flag
 * passed to ShowRewardedAd. Without internet or a ready ad, the outcome is granted at once, and a
 * skipped or failed video grants nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsUnityController : MonoBehaviour
{

    public CoinsController m_coinsController;
    public GenericPopUpController m_popUpController;
    public GameController m_gameController;
    public UIController m_uiController;

    public bool isRewarded;

    public void ShowRewardedAd(bool rewarded)
    {
        // Kept in a field because HandleShowResult runs later as a callback and must still know
        // which outcome to grant.
        isRewarded = rewarded;

        if (CheckInternetConnection.InternetStatus())
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                onWatchedVideo();
            }
        }
        else
        {
            onWatchedVideo();
        }


    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                onWatchedVideo();
                break;
            case ShowResult.Skipped:

                break;
            case ShowResult.Failed:
                break;
        }
    }

    void onWatchedVideo()
    {
        if (isRewarded)
        {
            // With no saved coin count the total is read as 50, so the first reward stores 100.
            PlayerPrefs.SetInt("thq2_coins", PlayerPrefs.GetInt("thq2_coins", 50) + 50);
            m_coinsController.UpdateCoins();
            m_popUpController.OnPopUpGetCoins(50.ToString());
        }
        else
        {
            m_uiController.OnGameEvent("YesButton");
        }

    }
}
