// Stand-in for the AdMob plug-in: no ad is ever loaded or shown; each call prints one line. It is
// not the plug-in's code.
using System;

public class AdmobAd {

	static readonly AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance () {
		return instance;
	}

	public void LoadInterstitialAd (bool isHiddenOnLoad) {
		Console.WriteLine ("AdMob: interstitial asked for, none served here");
	}

	public void ShowInterstitialAd () {
		Console.WriteLine ("AdMob: no interstitial to show");
	}
}
