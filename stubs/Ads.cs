// Stand-in for the two ad services: the rewarded-video manager (UnityAdsManager) and the interstitial one (GoogleAdsManager).
using UnityEngine;

public class UnityAdsManager
{
    public static UnityAdsManager Instance { get; } = new UnityAdsManager();
    /// <summary>True while a video is loaded.</summary>
    public bool isVideoReady = true;
    public bool isVideoWatched;

    public void ShowUnityRewardedVideoAd()
    {
        if (!isVideoReady) return;
        Debug.Log("[ad] rewarded video");
        isVideoWatched = true;
    }
}

public class GoogleAdsManager
{
    public static GoogleAdsManager Instance { get; } = new GoogleAdsManager();
    public void ShowInterstitial() => Debug.Log("[ad] interstitial");
}
