using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// IAdListener interface handles all ad events coming in from the native ad.
	/// </summary>
	interface IAdListener
	{
		void FireAdLoaded();

		void FireAdFailedToLoad(string message);

		void FireAdOpened();

		void FireAdClosing();

		void FireAdClosed();

		void FireAdLeftApplication();
	}
}
