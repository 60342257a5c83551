// Stand-ins for the ad SDKs the scripts call: Google Mobile Ads (Admob), Unity Ads, Chartboost and Heyzap.
// No network: an ad is ready once it is loaded, and showing it prints "ad shown: <network> <kind>" and uses it up.
using System;
using System.Collections.Generic;

static class AdStandIn
{
	static readonly HashSet<string> ready = new HashSet<string>();
	internal static void Load(string ad) => ready.Add(ad);
	internal static bool IsReady(string ad) => ready.Contains(ad);

	internal static bool Show(string ad)
	{
		if (!ready.Remove(ad)) return false;
		Console.WriteLine("ad shown: " + ad);
		return true;
	}

	internal static void Reset()
	{
		ready.Clear();
		UnityEngine.Advertisements.Advertisement.isInitialized = false;
	}
}

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		/// <summary>
		/// Does nothing here, unlike the Google Mobile Ads SDK, which starts the SDK.
		/// </summary>
		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class BannerView
	{
		readonly AdPosition position;
		public BannerView(string adUnitId, AdSize size, AdPosition position) => this.position = position;
		public void LoadAd(AdRequest request) => Show();
		public void Show() => Console.WriteLine("ad shown: admob banner " + position.ToString().ToLowerInvariant());
		public void Hide() => Console.WriteLine("ad hidden: admob banner " + position.ToString().ToLowerInvariant());
	}

	public class InterstitialAd
	{
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) => AdStandIn.Load("admob interstitial");
		public bool IsLoaded() => AdStandIn.IsReady("admob interstitial");
		public void Show() => AdStandIn.Show("admob interstitial");
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public void LoadAd(AdRequest request, string adUnitId) => AdStandIn.Load("admob rewarded video");
		public bool IsLoaded() => AdStandIn.IsReady("admob rewarded video");
		public void Show() => AdStandIn.Show("admob rewarded video");
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId)
		{
			// The video is ready at once, unlike Unity Ads, which initializes and fetches ads in
			// the background.
			isInitialized = true;
			AdStandIn.Load("unity video");
		}

		public static bool IsReady() => AdStandIn.IsReady("unity video");
		public static void Show() => AdStandIn.Show("unity video");

		public static void Show(string placementId, ShowOptions showOptions)
		{
			if (AdStandIn.Show("unity video")) showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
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
		/// <summary>
		/// Empty here, unlike Chartboost's SDK, which sets up its ad client.
		/// </summary>
		public static void CreateWithAppId(string appId, string appSignature) { }
		public static void cacheInterstitial(CBLocation location) => AdStandIn.Load("chartboost interstitial");
		public static bool hasInterstitial(CBLocation location) => AdStandIn.IsReady("chartboost interstitial");
		public static void showInterstitial(CBLocation location) => AdStandIn.Show("chartboost interstitial");
		public static void cacheRewardedVideo(CBLocation location) => AdStandIn.Load("chartboost rewarded video");
		public static bool hasRewardedVideo(CBLocation location) => AdStandIn.IsReady("chartboost rewarded video");
		public static void showRewardedVideo(CBLocation location) => AdStandIn.Show("chartboost rewarded video");
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options) { }
	}

	public static class HZVideoAd
	{
		public static void Fetch() => AdStandIn.Load("heyzap video");
		public static bool IsAvailable() => AdStandIn.IsReady("heyzap video");
		public static void Show() => AdStandIn.Show("heyzap video");
	}
}
