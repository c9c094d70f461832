using UnityEngine;


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines methods implemented by mobile ads clients that can initialize the
    /// mobile ads SDK as well as control global app settings.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize the Mobile SDK
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Sets the volume of the mobile ads SDK.
        /// </summary>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Sets the mute status of the mobile ads SDK.
        /// </summary>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Sets the pause on background setting on iOS
        /// </summary>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
