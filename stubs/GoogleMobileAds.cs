// Plain stand-in of the Google Mobile Ads plugin: an ad loads at once with no network, and no real ad is ever
// shown; each step is logged. Only the members that GoogleMobileAdsScript calls.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public enum AdSize { SmartBanner }
	public enum AdPosition { Top }

#pragma warning disable CS0067 // raised only by a real ad service
	public class Ad {
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public Ad(string adUnitId) => this.adUnitId = adUnitId;

		public void LoadAd(AdRequest request) {
			loaded = true;
			Debug.Log("Ad " + adUnitId + " loaded");
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show() {
			Debug.Log("Ad " + adUnitId + " shown");
			AdOpened?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() {
			loaded = false;
			Debug.Log("Ad " + adUnitId + " destroyed");
		}
	}
#pragma warning restore CS0067

	public class InterstitialAd : Ad {
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
	}

	public class BannerView : Ad {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
	}
}
