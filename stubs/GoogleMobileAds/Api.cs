// Stand-ins for the ad plug-in's types that IAdLoaderClient names. The ad service itself is not
// rebuilt: nothing here loads or shows an ad.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
