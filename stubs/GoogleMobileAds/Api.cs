// Stand-in of the ad SDK (GoogleMobileAds.Api): the request and event types that the project's
// interfaces name, and an interstitial whose load succeeds at once and whose showing reports the ad
// closed. No ad service is reached.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);

        public void Show() => OnAdClosed?.Invoke(this, EventArgs.Empty);

        public void Destroy() { }
    }
}
