using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows an AdMob interstitial for GameIds.admobInterstitialId.
/// </summary>
public class AdmobAddsCalling : MonoBehaviour {
	
	public static void showInterstitail ()
	{
		InterstitialAd interstitial = new InterstitialAd (GameIds.admobInterstitialId);
		interstitial.Show ();
	}
}
