using UnityEngine;
using HillClimbRacing3D;

/// <summary>
/// The scene's ad object: starts the ad network and passes the game's ad calls on to it.
/// </summary>
public class Ads : MonoBehaviour, IAdNetworkEvents {

	public AdNetwork network;
	public BannerPosition bannerPosition;

	static Ads current;
	bool bannerShown;

	void Awake () {
		current = this;
		network.Init(this);
	}

	/// <summary>
	/// Shows the banner, unless it is up already.
	/// </summary>
	public static void ShowBanner () {
		IAdBanner banner = current.network as IAdBanner;
		if (banner != null && !current.bannerShown && banner.IsReadyBanner())
			banner.ShowBanner(current.bannerPosition);
	}

	/// <summary>
	/// Takes the banner down, if it is up.
	/// </summary>
	public static void HideBanner () {
		IAdBanner banner = current.network as IAdBanner;
		if (banner != null && current.bannerShown)
			banner.HideBanner();
	}

	public static void ShowInterstitial () {
		IAdInterstitial interstitial = current.network as IAdInterstitial;
		if (interstitial != null && interstitial.IsReadyInterstitial())
			interstitial.ShowInterstitial();
	}

	public void OnBannerShown () { bannerShown = true; }
	public void OnBannerHidden () { bannerShown = false; }
	public void OnRewardedComplete () { }
	public void OnRewardedCanceled () { }
	public void OnRewardedClose () { }
	public void OnInterstitailClose () { }
	public GameObject GetHandle () { return gameObject; }
}
