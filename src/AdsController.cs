using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Owns the banner and the interstitial. UIManager shows the banner on some displays, and
/// GameControl shows the interstitial on every fifth level load.
/// </summary>
public class AdsController : MonoBehaviour
{
    // Placeholders: no real ad unit is used.
    const string BannerAdUnitId = "banner-ad-unit-placeholder";
    const string InterstitialAdUnitId = "interstitial-ad-unit-placeholder";

    public static AdsController Instance;

    private BannerView bannerView;
    private InterstitialAd interstitial;

    // The ads are made here, not in Start: UIManager's Start already calls ShowBanner, and it
    // may run before this Start.
    void Awake()
    {
        Instance = this;
        bannerView = new BannerView(BannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest());
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(InterstitialAdUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    public void ShowBanner(bool show)
    {
        // UIManager calls this on every display switch, so a failing ad is only logged.
        try
        {
            if (show)
                bannerView.Show();
            else
                bannerView.Hide();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // An interstitial shows only once, so the next one is requested now.
            interstitial.Destroy();
            RequestInterstitial();
        }
    }
}
