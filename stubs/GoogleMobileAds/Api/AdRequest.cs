// Stand-in for the ad plug-in: a request for an ad, which the stand-in clients never send anywhere.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
