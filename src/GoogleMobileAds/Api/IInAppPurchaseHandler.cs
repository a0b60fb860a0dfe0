/*
 * Contract to validate SKUs, receive finished purchase results, and supply an Android public key.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
	    bool IsValidPurchase(string sku);
	    string AndroidPublicKey { get; }
    }
}
