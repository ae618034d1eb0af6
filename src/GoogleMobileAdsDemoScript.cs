/*
 * Holds one shared interstitial: RequestInterstitial makes and loads a new one with Menu_GUI's
 * request, and ShowInterstitial, which must come after it, shows it once loaded.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	private static InterstitialAd interstitial;

	public static void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

		interstitial = new InterstitialAd(adUnitId);
		interstitial.LoadAd(Menu_GUI.createAdRequest());
	}

	public static void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
}
