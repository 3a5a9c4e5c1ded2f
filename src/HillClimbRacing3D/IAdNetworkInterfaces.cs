/*
 * Declares what an ad network adapter can offer, split by banner, interstitial and rewarded ads,
 * each pairing a show call with a readiness check, plus callbacks for ad events and a
 * rewarded-result delegate.
 */
using UnityEngine;
using UnityEngine.Events;

namespace HillClimbRacing3D
{
	public enum BannerPosition
	{
		Top,
		Bottom
	}

	public interface IAdBanner
	{
		void ShowBanner(BannerPosition position);
		void HideBanner();
		bool IsReadyBanner();
	}

	public interface IAdInterstitial
	{
		void ShowInterstitial();
		bool IsReadyInterstitial();
	}

	public interface IAdNetworkEvents {
		void OnRewardedComplete();
		void OnRewardedCanceled();
		void OnRewardedClose();
		void OnBannerShown();
		void OnBannerHidden();
		void OnInterstitailClose();
		GameObject GetHandle();
	}

	public interface IAdRewarded
	{
		void ShowRewarded();
		bool IsReadyRewarded();
	}

	public delegate void RewardedAdsCallback(bool success, int value);
}
