namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Determines the assets that a native ad will contain
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Indicates this native ad will contain a custom template ad.
        /// </summary>
        CustomTemplate = 0,
    }
}
