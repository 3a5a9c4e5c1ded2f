// Stand-in for the ad network's SDK, which is not here: always ready, it writes each request
// as a line and answers through _events as a network does.
using System;
using HillClimbRacing3D;

public class StandInAdNetwork : AdNetwork, IAdBanner, IAdInterstitial {
	public void ShowBanner (BannerPosition position) { Console.WriteLine("Banner ad shown at " + position); _events.OnBannerShown(); }
	public void HideBanner () { Console.WriteLine("Banner ad hidden"); _events.OnBannerHidden(); }
	public bool IsReadyBanner () { return true; }
	public void ShowInterstitial () { Console.WriteLine("Interstitial ad shown"); _events.OnInterstitailClose(); }
	public bool IsReadyInterstitial () { return true; }
}
