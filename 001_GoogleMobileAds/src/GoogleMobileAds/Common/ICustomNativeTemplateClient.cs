using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This Interface defines a Client for the CustomNativeTemplate format.
    // This interface is intended for clients wishing to display this format.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Keys are asset names; GetAvailableAssetNames lists the ones valid here and in GetText.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
