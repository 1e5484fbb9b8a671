namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad format enum.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad template type.
        /// </summary>
        CustomTemplate
    }
}
