// Stand-in for GoogleMobileAds.Api.AdSize (the ad service does not run here): the standard
// 320x50 banner size.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }
}
