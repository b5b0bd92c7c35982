// Plain stand-ins for the ad SDKs the game calls (Google Mobile Ads, Unity Ads, AppLovin); they are not
// those SDKs and reach no ad network. Loading makes an ad ready at once; showing one prints that it was
// shown; a rewarded video reports Advertisement.result to its callback (Finished unless a test sets another).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Engine.Say("interstitial shown: " + adUnitId);
            }
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.Say("video shown: " + placementId + ", " + result);
            options.resultCallback(result);
        }
    }
}

public static class AppLovin
{
    static string sdkKey;
    static bool initialized;

    internal static void Reset() => initialized = false;

    public static void SetSdkKey(string key) => sdkKey = key;

    public static void InitializeSdk()
    {
        initialized = true;
        Engine.Say("AppLovin started, key " + sdkKey);
    }

    public static bool HasPreloadedInterstitial() => initialized;

    public static void ShowInterstitial() => Engine.Say("AppLovin interstitial shown");
}
