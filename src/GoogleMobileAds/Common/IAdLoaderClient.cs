namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Client interface for loading ads and reporting ad failures.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Results arrive only through these events, so subscribe before calling LoadAd.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
