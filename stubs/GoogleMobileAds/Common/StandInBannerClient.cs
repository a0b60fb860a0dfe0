// Stand-in for the ad service: requests nothing from a network, and writes one line for each show
// or hide saying what it would show.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class StandInBannerClient : IGoogleMobileAdsBannerClient
    {
        private string adUnitId;
        private AdSize adSize;
        private AdPosition position;
        private bool loaded;
        private bool shown;

        public void CreateBannerView(String adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public void ShowBannerView()
        {
            // Only a change is written, as a banner that already shows stays as it is.
            if (!loaded || shown) return;
            shown = true;
            Console.WriteLine("ad: banner {0} {1} shown at {2}", adUnitId, adSize, position);
        }

        public void HideBannerView()
        {
            if (!shown) return;
            shown = false;
            Console.WriteLine("ad: banner {0} hidden", adUnitId);
        }

        public void DestroyBannerView()
        {
            HideBannerView();
            loaded = false;
        }
    }
}
