// Stand-in for GoogleMobileAds.Api.AdRequest (the ad service does not run here): an empty
// request, made by its Builder.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
