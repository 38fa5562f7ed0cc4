namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Types of native ad formats.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CustomTemplate ad format.
        /// <see href="https://developers.google.com/admob/android/native-custom-template"/>
        /// <see href="https://developers.google.com/admob/ios/native/custom-template"/>
        /// </summary>
        CustomTemplate
    }
}
