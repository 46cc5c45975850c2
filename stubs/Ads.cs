// Stand-in for the ad service, which is not rebuilt here: no ad is fetched or shown. A rewarded
// video ends at once, raising the shown event; removed ads are the saved "RemoveAds" flag that
// MyStoreHandler reads.
using System;
using UnityEngine;

public static class ConsoliAds
{
    public static event Action onRewardedVideoAdShownEvent;

    internal static void RewardedVideoEnded() => onRewardedVideoAdShownEvent?.Invoke();
}

public static class ConsoliPELDERIXUtills
{
    public static void showRewardedVideo()
    {
        Debug.Log("Rewarded video shown");
        ConsoliAds.RewardedVideoEnded();
    }
}

public static class ConsoliGSSUtills
{
    public static bool areAdsRemoved() => PlayerPrefs.GetInt("RemoveAds") == 1;
}
