// Stand-in for GoogleMobileAds.Api.BannerView (the ad service does not run here): LoadAd loads at
// once and raises OnAdLoaded, as the service does when an ad arrives; nothing is drawn. A load
// never fails here and no user touches the ad, so the other events are never raised.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
#pragma warning disable CS0067 // raised by the service on a failed load or a touch, neither of which happens here
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Takes the banner down; nothing is drawn here.</summary>
        public void Destroy()
        {
        }
    }
}
