// Stand-in for GoogleMobileAds.Api.InterstitialAd (the ad service does not run here): LoadAd
// loads at once, IsLoaded tells, Show counts the ad as shown (nothing is drawn). As with the
// service, a shown ad is used up: a new one has to be requested before the next Show.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private bool loaded;

        /// <summary>Host side: how many interstitials have been shown since the world was reset.</summary>
        public static int Shown { get; private set; }

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Shown++;
        }

        /// <summary>Host side: called when the world is reset.</summary>
        public static void Reset()
        {
            Shown = 0;
        }
    }
}
