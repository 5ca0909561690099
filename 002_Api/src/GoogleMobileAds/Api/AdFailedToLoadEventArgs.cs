/*
 * Carries the failure message passed to ad load failure handlers.
 */
using System;

namespace GoogleMobileAds.Api {
    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message { get; set; }
    }
}
