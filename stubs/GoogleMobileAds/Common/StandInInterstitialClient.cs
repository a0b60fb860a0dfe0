// Stand-in for the ad service: requests nothing from a network, writes one line for each show, and
// never reports a purchase, so any purchase stays unpaid.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class StandInInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private string adUnitId;
        private bool loaded;

        public void CreateInterstitialAd(String adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (!loaded) return;
            // A shown interstitial is used up; the next one needs a new request.
            loaded = false;
            Console.WriteLine("ad: interstitial {0} shown", adUnitId);
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, String androidPublicKey)
        {
        }
    }
}
