// Stand-in for the ad services behind AdManager (not rebuilt): no ad is fetched or shown; each call only
// says, through Debug.Log, which ad would show.
using UnityEngine;

public static class AdManager
{
    public static void showUnityAd() { Debug.Log("ad: Unity Ads video"); }

    public static void showAdMobAd() { Debug.Log("ad: AdMob interstitial"); }
}
