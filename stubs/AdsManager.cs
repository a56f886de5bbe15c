// Stand-in for the ad service (banner and interstitial ads): it prints what it is asked and shows nothing.
using System;

public class AdsManager
{
	static AdsManager shared;
	public string AdmobBannerID, AdmobInterstitialID, StartAppID, StartAppAccountID;
	public bool PlaceBannerAtTop;

	public static AdsManager SharedObject() { return shared ?? (shared = new AdsManager()); }

	public void Initialize()
	{
		Console.WriteLine("[ads] initialize " + AdmobBannerID + ", " + AdmobInterstitialID + ", " + StartAppID + ", " + StartAppAccountID + (PlaceBannerAtTop ? ", banner at top" : ""));
	}

	public void ShowInterstitialAd() { Console.WriteLine("[ads] interstitial"); }
	public void ShowBanner() { Console.WriteLine("[ads] banner"); }
	public void HideBanner() { Console.WriteLine("[ads] hide banner"); }
}
