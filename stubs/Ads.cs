// Stand-ins for the ad services (Chartboost, Unity Ads, and the game's ad layer over them and
// AdMob), none to be had here: each call prints which ad would show.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) => Console.WriteLine("Ad: Chartboost interstitial cached");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show() => Console.WriteLine("Ad: Unity Ads video");
	}
}

public class AdsController
{
	public static AdsController instance = new AdsController();
	public void ShowIntertestial() => Console.WriteLine("Ad: interstitial");
	public void ShowBannerTL() => Console.WriteLine("Ad: top-left banner");
}

public class UnityAdsHelper
{
	public static UnityAdsHelper instance = new UnityAdsHelper();
	public void ShowAd() => UnityEngine.Advertisements.Advertisement.Show();
}

public class AdmobScript
{
	public static AdmobScript instance = new AdmobScript();
	public void HideBannerView() => Console.WriteLine("Ad: banner hidden");
}
