namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Mobile Ads client for initialization and app-wide settings.
    public interface IMobileAdsClient
    {
        // Initializes the Google Mobile Ads SDK.
        void Initialize(string appId);

        // Sets the app's audio volume to be used in mediation network.
        void SetApplicationVolume(float volume);

        // Indicate if app audio is muted to be used in mediation network.
        void SetApplicationMuted(bool muted);

        // Sets the app pause on background on iOS.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
