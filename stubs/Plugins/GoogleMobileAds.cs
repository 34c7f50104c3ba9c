// Stand-in for the Google Mobile Ads SDK's rewarded video (ad service: GoogleMobileAds.Api): LoadAd
// loads an ad (OnAdLoaded), Show plays it through: OnAdRewarded with the reward of Google's test ad
// unit, then OnAdClosed. Events are raised on the caller's (main) thread, synchronously.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		AdRequest() {}

		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; internal set; }
	}

	public class Reward : EventArgs {
		public string Type { get; internal set; }
		public double Amount { get; internal set; }
	}

	public class RewardBasedVideoAd {
		static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();
		bool loaded;

		RewardBasedVideoAd() {}

		public static RewardBasedVideoAd Instance { get { return instance; } }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request, string adUnitId) {
			if (request == null || string.IsNullOrEmpty(adUnitId)) {
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid request" });
				return;
			}
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show() {
			if (!loaded) return;
			loaded = false;
			OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 10 });
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
