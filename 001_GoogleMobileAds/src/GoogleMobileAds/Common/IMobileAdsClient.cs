namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Global SDK settings shared by all ad formats, separate from per-ad clients.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Map app info to SDK
        /// </summary>
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        void SetiOSAppPauseOnBackground(bool pause);
    }
}
