// Stand-ins for the ad services, which are not rebuilt: Unity Ads (UnityEngine.Advertisements), Chartboost
// (ChartboostSDK) and AdMob (GoogleMobileAds.Api). Showing an ad logs one "ad:" line saying what was shown, and does
// nothing else.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show() => Host.Log("ad: Unity Ads");
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() => name;
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) => Host.Log("ad: Chartboost interstitial at " + location);
	}
}

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void Show() => Host.Log("ad: AdMob interstitial " + adUnitId);
	}
}
