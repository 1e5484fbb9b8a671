namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Client interface for a custom native template.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Specifies template id.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns image associated with corresponding key.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns a list of the names of assets available in this custom native ad.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns text associated with a corresponding key.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Indicates that user clicked on asset associated with given key.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Notifies SDK that this ad's impression is reported.
        /// </summary>
        void RecordImpression();
    }
}
