using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for classes capable of receiving ad events.
    /// </summary>
    interface IAdListener
    {
        /// <summary>
        /// Called when an ad is successfully received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the currently displayed ad closes and the user is going back to the app.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the user is about to leave the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
