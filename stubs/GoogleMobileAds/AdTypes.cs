// Stand-in for the ad SDK's types that src/GoogleMobileAds's interfaces name; nothing calls them.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : System.EventArgs
    {
    }

    public class CustomNativeEventArgs : System.EventArgs
    {
    }
}
