using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines and interface for loading multiple kinds of native ad formats.
    // This can be leveraged to load different formats, using a common api.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Results come back only through the two events above, since this method returns nothing.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
