// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), which is not on these machines: only the
// members that src/ calls, with no network. LoadAd loads; a banner then shows at its position
// until destroyed. An interstitial shows on Show, is closed at once and raises OnAdClosed.
// Ad, its list onScreen and InterstitialAd.lastShown belong to the stand-in: they tell the host
// what is on show and which interstitial was shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public readonly int width, height;

		public AdSize (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public enum AdPosition { Bottom }

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";
		public readonly List<string> testDevices = new List<string>();

		public class Builder {
			readonly AdRequest request = new AdRequest();

			public Builder AddTestDevice (string deviceId) {
				request.testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build () {
				return request;
			}
		}
	}

	public class Ad {
		public static readonly List<Ad> onScreen = new List<Ad>();
		public readonly string adUnitId;
		public bool loaded, destroyed;

		public Ad (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void Destroy () {
			destroyed = true;
			onScreen.Remove(this);
		}
	}

	public class BannerView : Ad {
		public readonly AdSize size;
		public readonly AdPosition position;

		public BannerView (string adUnitId, AdSize size, AdPosition position) : base(adUnitId) {
			this.size = size;
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			onScreen.Add(this);
		}
	}

	public class NativeExpressAdView : BannerView {
		public NativeExpressAdView (string adUnitId, AdSize size, AdPosition position) : base(adUnitId, size, position) {
		}
	}

	public class InterstitialAd : Ad {
		public event EventHandler<EventArgs> OnAdClosed;
		public bool shown;
		/// <summary>
		/// The interstitial shown last; the host clears it once it has told so.
		/// </summary>
		public static InterstitialAd lastShown;

		public InterstitialAd (string adUnitId) : base(adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded && !destroyed;
		}

		public void Show () {
			shown = true;
			lastShown = this;
			if (OnAdClosed != null) {
				OnAdClosed(this, EventArgs.Empty);
			}
		}
	}
}
