using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is meant to be implemented by the respective platform
    // specific classes.
    #region Interface

    public interface IAdLoaderClient
    {
        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when a custom native template ad is received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Requests a custom native ad.
        void LoadAd(AdRequest request);
    }

    #endregion
}
