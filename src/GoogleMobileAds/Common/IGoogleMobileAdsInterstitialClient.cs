using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface represeting the Google Mobile Ads plugin used as an interstitial ad.
    /// </summary>
    interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Create and load an interstitial ad.
        /// </summary>
        void CreateInterstitialAd(String adUnitId);

        /// <summary>
        /// Loads an ad request.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns true if an interstitial ad is completely loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows a full screen interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the ad view.
        /// </summary>
        void DestroyInterstitial();

	/// <summary>
	/// Sets In App Purchase parameters.
	/// </summary>
	void SetInAppPurchaseParams(IInAppPurchaseListener listener, String androidPublicKey);
    }
}
