// A plain stand-in for the ad manager: no network and no ads; each call prints one line saying
// what the real one would open or show.
using UnityEngine;

public static class TsAdsManager
{
	public static void RateUs() { Debug.Log("TsAdsManager: would open the store page to rate the game"); }
	public static void LoadMoreFun() { Debug.Log("TsAdsManager: would open the store page of more games"); }
	public static void ShowUnityAd() { Debug.Log("TsAdsManager: would show a video ad"); }
	public static void ShowChartboost() { Debug.Log("TsAdsManager: would show an interstitial ad"); }
}
