/*
 * Contract for validating SKUs, receiving finished purchases and supplying the Android key.
 */
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseHandler
	{
		void OnInAppPurchaseFinished (IInAppPurchaseResult result);

		bool IsValidPurchase (string sku);

		string AndroidPublicKey { get; }
	}
}
