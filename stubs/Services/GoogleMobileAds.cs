// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): an interstitial that loads at once and closes when shown.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	//Banner sizes: only named by the banner client interface in src/
	public class AdSize {
	}

	public class InterstitialAd {
		private string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) {
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show() {
			Console.WriteLine("[Ads] AdMob interstitial " + adUnitId);
			loaded = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
