/*
 * Holds ad network identifiers as static strings and constants that any script can read without an
 * instance, with the Android and iOS app entries kept apart.
 */
using UnityEngine;

public class GameIds : MonoBehaviour {
	public static string admobBannerId = "YOUR_ADMOB_BANNER_ID";
	public static string admobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static string unityId = "YOUR_UNITY_ADS_GAME_ID";

	public const string ChartbostAppIdAndroid = "YOUR_CHARTBOOST_APP_ID_ANDROID";
	public const string ChartboostAppSignatureAndroid = "YOUR_CHARTBOOST_APP_SIGNATURE_ANDROID";
	
	public const string ChartboostAppIdIOS = "";
	public const string ChartboostAppSignatureIOS = "";
}
