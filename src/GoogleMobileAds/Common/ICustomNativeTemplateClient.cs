using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform classes implement this. Asset keys passed to GetText and GetImageByteArray name
    /// assets like those GetAvailableAssetNames returns.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Gets the template id associated with the custom native template ad.
        string GetTemplateId();

        // Gets the raw image data for the image asset with the given key.
        byte[] GetImageByteArray(string key);

        // Gets the names of the assets available in the custom native template ad.
        List<string> GetAvailableAssetNames();

        // Gets the text asset with the given key.
        string GetText(string key);

        // Called when a click event is detected on the custom native ad view.
        void PerformClick(string assetName);

        // Called when an impression event is detected on the custom native ad view.
        void RecordImpression();
    }
}
