// Stand-ins for the ad SDKs (Google Mobile Ads, Unity Ads, Chartboost). Ad services are not
// rebuilt: these show nothing; each keeps what was asked and logs one line.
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
		public bool ChildDirected { get; private set; }

		public class Builder
		{
			bool childDirected;

			public Builder TagForChildDirectedTreatment(bool tag)
			{
				childDirected = tag;
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest { ChildDirected = childDirected };
			}
		}
	}

	public class BannerView
	{
		public string AdUnitId { get; }
		public AdPosition Position { get; }
		public bool Shown { get; private set; }

		/// <summary>
		/// The size argument is ignored here; the Google Mobile Ads banner is created at that size.
		/// </summary>
		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			AdUnitId = adUnitId;
			Position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Engine.Log("ad banner loaded " + AdUnitId + " " + Position + (request.ChildDirected ? " child-directed" : ""));
		}

		public void Show()
		{
			Shown = true;
			Engine.Log("ad banner shown");
		}

		public void Hide()
		{
			Shown = false;
			Engine.Log("ad banner hidden");
		}
	}

	/// <summary>A shown interstitial is used up until the next LoadAd.</summary>
	public class InterstitialAd
	{
		public string AdUnitId { get; }
		public AdRequest Request { get; private set; }

		public InterstitialAd(string adUnitId)
		{
			AdUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Request = request;
			Engine.Log("ad interstitial loaded " + AdUnitId + (request.ChildDirected ? " child-directed" : ""));
		}

		public void Show()
		{
			Engine.Log(Request == null ? "ad interstitial not loaded" : "ad interstitial shown");
			Request = null;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>
		/// This is always true here; Unity Ads reports false on platforms it does not support.
		/// </summary>
		public static bool isSupported => true;
		/// <summary>Set by Initialize with a game id; a test may set it itself.</summary>
		public static bool Ready;

		public static void Initialize(string gameId, bool testMode)
		{
			Ready = !string.IsNullOrEmpty(gameId);
			Engine.Log("ad unity initialised " + gameId);
		}

		public static bool IsReady()
		{
			return Ready;
		}

		public static void Show()
		{
			Engine.Log("ad unity shown");
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString() => name;
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location)
		{
			Engine.Log("ad chartboost cached " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Engine.Log("ad chartboost shown " + location);
		}
	}
}
