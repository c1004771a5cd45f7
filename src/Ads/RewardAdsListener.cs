/*
 * Relays each rewarded-video listener call from the ad SDK as a parameterless event. Each callback
 * raises exactly one event, and the null-conditional invoke makes a callback with no subscribers
 * do nothing.
 */
using Android.Gms.Ads.Reward;

namespace Ads
{
    /// <summary>
    /// Turns the rewarded-video callbacks into C# events, the way AdMobListenter does for
    /// interstitials.
    /// </summary>
    class RewardAdsListener : Java.Lang.Throwable, IRewardedVideoAdListener
    {
        public delegate void RewardAdEvent();
        public event RewardAdEvent AdLoaded;
        public event RewardAdEvent AdFailedToLoad;
        public event RewardAdEvent AdOpened;
        public event RewardAdEvent AdOnPlayBackStarted;
        public event RewardAdEvent AdOnRewarded;
        public event RewardAdEvent AdClosed;

        public void OnRewardedVideoAdLoaded()
        {
            AdLoaded?.Invoke();
        }

        /// <summary>
        /// The error code is discarded, so subscribers cannot tell one failure cause from another.
        /// </summary>
        public void OnRewardedVideoAdFailedToLoad(int errorCode)
        {
            AdFailedToLoad?.Invoke();
        }

        public void OnRewardedVideoAdOpened()
        {
            AdOpened?.Invoke();
        }

        public void OnRewardedVideoStarted()
        {
            AdOnPlayBackStarted?.Invoke();
        }

        /// <summary>
        /// The reward's type and amount are not passed on; handlers only learn that a reward was
        /// earned.
        /// </summary>
        public void OnRewarded(IRewardItem reward)
        {
            AdOnRewarded?.Invoke();
        }

        public void OnRewardedVideoAdClosed()
        {
            AdClosed?.Invoke();
        }
    }
}
