/*
 * A purchase outcome exposing its product id and a call to finish it.
 */
using GooglePlayGames;

namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		void FinishPurchase ();

		string ProductId { get; }
	}
}
