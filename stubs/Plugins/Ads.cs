// Stand-ins for the ad SDKs, which are not rebuilt: Google Mobile Ads (GoogleMobileAds.Api) and
// Chartboost (ChartboostSDK). Nothing is fetched or shown; each load and show is recorded and
// written to the log.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public bool childDirected { get; private set; }

		public class Builder
		{
			bool childDirected;

			public Builder TagForChildDirectedTreatment(bool tag) { childDirected = tag; return this; }

			public AdRequest Build() => new AdRequest { childDirected = childDirected };
		}
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; this.position = position; }

		public AdPosition position { get; }
		public AdRequest request { get; private set; }
		public bool visible { get; private set; }

		public void LoadAd(AdRequest r) { request = r; Debug.Log("AdMob banner " + adUnitId + " loaded at " + position); }

		public void Show() { visible = true; Debug.Log("AdMob banner shown"); }

		public void Hide() { visible = false; Debug.Log("AdMob banner hidden"); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public AdRequest request { get; private set; }
		public int shows { get; private set; }

		public void LoadAd(AdRequest r) { request = r; Debug.Log("AdMob interstitial " + adUnitId + " loaded"); }

		public void Show() { shows++; Debug.Log("AdMob interstitial shown"); }
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) => Debug.Log("Chartboost interstitial cached");

		public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost interstitial shown");
	}
}
