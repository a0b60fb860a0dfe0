namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Passed to both OnInAppPurchaseFinished and the listener's FireOnInAppPurchaseFinished.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /**
         * Finish the purchase process, consuming the in-app purchase.
         */
        void FinishPurchase();

        /**
         *  Product Id of the purchase
         */
        string ProductId { get; }
    }
}
