using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface representing the Google Mobile Ads plugin used as a banner ad. This wraps a 
    /// platform specific implementations.
    /// </summary>
    interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Create a banner view given the ad unit id, ad size, and the ad view position.
        /// </summary>
        void CreateBannerView(String adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads a request as a banner view.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows a banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides a banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys a banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
