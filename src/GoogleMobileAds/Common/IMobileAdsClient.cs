namespace GoogleMobileAds.Common
{
    #region IMobileAdsClient interface

    // This interface is meant to be implemented by the respective platform
    // specific classes.
    public interface IMobileAdsClient
    {
        // Initialize the Google Mobile Ads SDK.
        void Initialize(string appId);

        // Sets the volume for the application.
        void SetApplicationVolume(float volume);

        // Sets the muting for the application.
        void SetApplicationMuted(bool muted);

        // Tells the iOS SDK whether or not to pause audio output on certain ad events such as
        // click and exit.
        void SetiOSAppPauseOnBackground(bool pause);
    }

    #endregion
}
