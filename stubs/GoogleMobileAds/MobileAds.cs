// Stand-in for GoogleMobileAds.Api.MobileAds (the ad service does not run here): starting the
// service with an app id asks nothing of anyone.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }
}
