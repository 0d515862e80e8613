// Stand-in for the part of the AdMob plug-in that Restart and SecondTry call: no ad network is reached;
// each ad says on standard output what it does.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static AdSize SmartBanner = new AdSize ();
	}
	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}
	public class BannerView {
		string adUnitId;
		AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}
		public void LoadAd (AdRequest request) {
			Console.WriteLine ("banner " + adUnitId + " at " + position);
		}
		public void Hide () {
			Console.WriteLine ("banner hidden");
		}
		public void Destroy () {
			Console.WriteLine ("banner destroyed");
		}
	}
	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}
		public void LoadAd (AdRequest request) {
			loaded = true;
			Console.WriteLine ("interstitial " + adUnitId + " loaded");
		}
		/// <summary>
		/// True once loaded, until shown or destroyed.
		/// </summary>
		public bool IsLoaded () {
			return loaded;
		}
		public void Show () {
			loaded = false;
			Console.WriteLine ("interstitial shown");
		}
		public void Destroy () {
			loaded = false;
			Console.WriteLine ("interstitial destroyed");
		}
	}
}
