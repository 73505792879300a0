// Stand-in of the MoPub ad service: logs and writes each call to the console, shows nothing.
using UnityEngine;

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitialOnStart";
	public static string _interstitialfromPauseReturntohome = "interstitialFromPauseReturnToHome";
	public static string _interstitialOnExit = "interstitialOnExit";
	public static string _interstitialOnSelectionId = "interstitialOnSelection";
	public static string _interstitialOnRestart = "interstitialOnRestart";
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";
	public static string _locMainMenuScene = "MainMenu";
	public static string _locGameExit = "GameExit";
	public static string _locSelectionScene = "Selection";
	public static string _locGamePlay = "GamePlay";
	public static string _locGameOver = "GameOver";

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Call("MoPubAds.initBanner " + adUnitId + " " + position);
	}

	public static void loadAd(string adUnitId, string location)
	{
		Call("MoPubAds.loadAd " + adUnitId + " " + location);
	}

	public static void showAd(string adUnitId, string location)
	{
		Call("MoPubAds.showAd " + adUnitId + " " + location);
	}

	public static void hideBanner(bool hide)
	{
		Call("MoPubAds.hideBanner " + hide);
	}

	static void Call(string call)
	{
		Debug.Log(call);
		System.Console.WriteLine(call);
	}
}
