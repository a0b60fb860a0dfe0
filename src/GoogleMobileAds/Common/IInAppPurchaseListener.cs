/*
 * Contract to receive a finished purchase result and say whether an SKU is valid.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool FireIsValidPurchase(string sku);
    }
}
