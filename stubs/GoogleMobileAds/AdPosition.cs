// Stand-in for GoogleMobileAds.Api.AdPosition (the ad service does not run here): where a banner
// is anchored on the screen.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top
    }
}
