// A plain stand-in for the MoPub ads plugin: it keeps the banner's and each interstitial's state and prints what the ad would do.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { BOTTOM_CENTER }

public class MoPubAds {

	public const string _RemoveAdPrefs = GameConstants.remove_Ads_Preference_Tag;
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitial-start";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";

	static string banner;
	static bool bannerShown;
	static HashSet<string> loaded = new HashSet<string>();

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		banner = adUnitId;
		bannerShown = true;
		Host.Print("Ad: banner " + adUnitId + " shown at " + position);
	}

	public static void loadAd(string adUnitId)
	{
		loaded.Add(adUnitId);
		Host.Print("Ad: interstitial " + adUnitId + " loaded");
	}

	public static void showAd(string adUnitId)
	{
		Host.Print("Ad: interstitial " + adUnitId + (loaded.Remove(adUnitId) ? " shown" : " not loaded, nothing shown"));
	}

	public static void showBanner()
	{
		if(banner != null && !bannerShown) Host.Print("Ad: banner shown");
		bannerShown = banner != null;
	}

	public static void hideBanner()
	{
		if(bannerShown) Host.Print("Ad: banner hidden");
		bannerShown = false;
	}
}
