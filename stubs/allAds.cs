// Stand-in for the ad networks' plug-ins that the game calls through allAds: each call prints the
// ad it asked for and shows nothing. The package name and store URL are placeholders.
using System;

public static class allAds
{
	public const string PACKAGE_NAME = "com.example.game";
	public const string MORE_APPS_URL = "market://search?q=pub:Example";

	static void Ask(string ad)
	{
		Console.WriteLine("ad asked for: " + ad + " (stand-in, nothing shown)");
	}

	public static void LoadAdsInterstitial()
	{
		Ask("interstitial load");
	}

	public static void leadboltAds()
	{
		Ask("Leadbolt");
	}

	public static void chartboostAdsInter()
	{
		Ask("Chartboost interstitial");
	}

	public static void appLovinAd()
	{
		Ask("AppLovin");
	}

	public static void unityAds()
	{
		Ask("Unity Ads");
	}

	public static void adMobInt()
	{
		Ask("AdMob interstitial");
	}
}
