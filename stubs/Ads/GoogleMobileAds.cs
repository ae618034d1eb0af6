// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): nothing is fetched; a load gives a blank ad at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize MediumRectangle = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		// A loaded banner shows.
		public void LoadAd(AdRequest request)
		{
			// Raised at once here, and AdFailedToLoad never is; the real SDK loads over the
			// network and reports later.
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
			Show();
		}

		public void Show()
		{
			Debug.Log("banner ad shown");
		}

		public void Hide()
		{
			Debug.Log("banner ad hidden");
		}

		public void Destroy()
		{
			Debug.Log("banner ad destroyed");
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		/// <summary>
		/// Loaded at once here, unlike the real SDK.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = true; }

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Debug.Log("interstitial ad shown");
		}
	}
}
