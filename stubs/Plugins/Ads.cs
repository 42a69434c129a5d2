// Stand-in for the Unity Ads and AdMob plug-ins: no ad is ever available; videos are never ready and
// interstitials fail to load. A native interstitial asked for is printed, as none is shown.
using System;
using UnityEngine;
using UnionAssets.FLE;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed
	}

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool allowPrecache;
		public static bool isInitialized { get; private set; }

		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool isReady()
		{
			return false;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			if (options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Failed);
			}
		}
	}
}

public static class GoogleMobileAd
{
	public const string ON_INTERSTITIAL_AD_FAILED_LOADING = "on_interstitial_ad_failed_loading";

	public static EventDispatcher controller;

	public static bool IsInited
	{
		get { return controller != null; }
	}

	public static void Init()
	{
		controller = new EventDispatcher();
	}

	public static void LoadInterstitialAd()
	{
		controller.dispatch(ON_INTERSTITIAL_AD_FAILED_LOADING);
	}

	public static void StartInterstitialAd()
	{
		EngineHost.Output.WriteLine("ad: no interstitial to show");
	}

	public static void ShowInterstitialAd()
	{
	}
}
