namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The Google interstitial ads client interface.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates the interstitial for one ad unit; LoadAd then fetches it.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Check this before ShowInterstitial, since the ad loads asynchronously.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
