namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants for ads targeting gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male constant.
        /// </summary>
        Male,

        /// <summary>
        /// Female constant.
        /// </summary>
        Female,
    }
}
