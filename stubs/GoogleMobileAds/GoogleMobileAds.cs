// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api): no ad ever loads or shows, and no event is ever raised.
using System;

#pragma warning disable 0067

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize (string appId)
		{
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public AdSize (int width, int height)
		{
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		/// <summary>
		/// Does nothing in this stub, so no load event ever fires; the plugin requests an ad and
		/// raises OnAdLoaded or OnAdFailedToLoad.
		/// </summary>
		public void LoadAd (AdRequest request)
		{
		}

		public void Show ()
		{
		}

		public void Destroy ()
		{
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd (string adUnitId)
		{
		}

		public void LoadAd (AdRequest request)
		{
		}

		/// <summary>
		/// Always false in this stub; the plugin returns true once an ad has loaded.
		/// </summary>
		public bool IsLoaded ()
		{
			return false;
		}

		public void Show ()
		{
		}

		public void Destroy ()
		{
		}
	}

	public class RewardBasedVideoAd
	{
		static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd ();

		public static RewardBasedVideoAd Instance {
			get { return instance; }
		}

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		RewardBasedVideoAd ()
		{
		}

		public void LoadAd (AdRequest request, string adUnitId)
		{
		}

		public bool IsLoaded ()
		{
			return false;
		}

		public void Show ()
		{
		}
	}
}
