// Stand-in for the game's ad networks (AdMob, Unity Ads and a third interstitial network), which
// can't be reached here: it prints each ad that it shows or hides and keeps the banner's state.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public static class AdsManager
{
	public static readonly List<string> Shown = new List<string>();
	public static bool BannerShown;

	static void Show (string ad)
	{
		Shown.Add(ad);
		Host.Say("Ads: showing " + ad);
	}

	public static void ShowAdmobInterstitial ()
	{
		Show("AdMob interstitial");
	}

	public static void ShowUnityInterstitial ()
	{
		Show("Unity interstitial");
		Advertisement.Show();
	}

	public static void ShowInterstitial ()
	{
		Show("interstitial");
	}

	public static void ShowBanner ()
	{
		BannerShown = true;
		Show("banner");
	}

	public static void HideBanner ()
	{
		BannerShown = false;
		Host.Say("Ads: hiding banner");
	}

	internal static void Reset ()
	{
		Shown.Clear();
		BannerShown = false;
	}
}
