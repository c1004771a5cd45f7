/*
 * Tracks whether Unity Ads interstitial and rewarded videos are ready, and shows them only when
 * they are. Init registers callbacks that change static flags and AdState, keyed by the placement
 * ids "video" and "rewardedVideo". showAd, showRewardAd and VideoCompleted then read that state.
 * Init must run after Activity1.SharedActivity is set, because initialization passes that activity
 * to the SDK.
 */
using System;
using Com.Unity3d.Ads;
using Com.Unity3d.Services;
using dj.GAndroid;

namespace Ads
{
    public static class XUnityWrapper
    {
        /// <summary>
        /// The id is trimmed before it goes to UnityAds.Initialize, but CreateMonetizationAd passes
        /// it untrimmed.
        /// </summary>
        public  static string Unity_gameID = "1615033";
        public static bool isInterstitialReady;
        public static bool hasInterstitialError;
        /// <summary>
        /// Starts at None, the enum's default, and is written by the callbacks through SwitchState.
        /// </summary>
        public static UnityRewardAdState AdState;
        private static UnityMonetizationListener Monetizationlistener;
        private static UnityBannerListener BannerListener;

        public static void Init()
        {
            CreateIAd();
            createBanner();
        }

        public static void CreateIAd()
        {
            // Resets both flags so the interstitial counts as not ready until a Ready callback for
            // "video" arrives.
            isInterstitialReady = false;
            hasInterstitialError = false;

            UnityAdsListener unityAdsListener = new UnityAdsListener();
            unityAdsListener.UnityAdsError += delegate (UnityAds.UnityAdsError error, string zoneId)
            {
                if (zoneId.Equals("video"))
                {
                    isInterstitialReady = false;
                    hasInterstitialError = true;
                }

                if (zoneId.Equals("rewardedVideo"))
                {
                    SwitchState(UnityRewardAdState.HasError);
                }
            };
            // Maps the rewarded outcome to a state: Error becomes HasError, Skipped becomes
            // SkippedPlayback and Completed becomes VideoDone. Any finish of "video" clears
            // readiness, so showAd does nothing until the next Ready event.
            unityAdsListener.UnityAdsFinished += delegate (string zoneId, UnityAds.FinishState finishState)
            {
                if(finishState == UnityAds.FinishState.Error && zoneId.Equals("rewardedVideo"))
                {
                    SwitchState(UnityRewardAdState.HasError);
                }
                if (finishState == UnityAds.FinishState.Skipped && zoneId.Equals("rewardedVideo"))
                {
                    SwitchState(UnityRewardAdState.SkippedPlayback);
                }
                if (finishState == UnityAds.FinishState.Completed && zoneId.Equals("rewardedVideo"))
                {
                    SwitchState(UnityRewardAdState.VideoDone);
                }
                if (zoneId.Equals("video"))
                {
                    isInterstitialReady = false;
                }
            };
            // Three placement ids set the rewarded state to VideoReady, but the Error and Finished
            // handlers only react to "rewardedVideo". The default-zone ids and unknown ids change
            // nothing.
            unityAdsListener.UnityAdsReady += delegate (string zoneId)
            {
                switch (zoneId)
                {
                    case "video":
                        isInterstitialReady = true;
                        hasInterstitialError = false;
                        break;
                    case "defaultZone":
                    case "defaultVideoAndPictureZone":  
                        break;
                    case "rewardedVideo":
                    case "rewardedVideoZone":
                    case "incentivizedZone":
                        SwitchState(UnityRewardAdState.VideoReady);
                        break;
                    default:
                        break;
                }                  
            };
            unityAdsListener.UnityAdsStart += delegate (string p0)
            {

            };
          
            UnityAds.AddListener(unityAdsListener);
            // Activity1.SharedActivity is null until Activity1.OnCreate assigns mInstance, so Init
            // must not run before that.
            UnityAds.Initialize(Activity1.SharedActivity, Unity_gameID.Trim(), false);           
        }
       
        private static void createBanner()
        {
            BannerListener = new UnityBannerListener();
            // Assigns the shared static banner listener, replacing whatever listener a previous
            // call set.
            Com.Unity3d.Services.Banners.UnityBanners.BannerListener = BannerListener;
        }

        private static void CreateMonetizationAd()
        {
            Monetizationlistener = new UnityMonetizationListener();
            Monetizationlistener.UnityServiceError += delegate(UnityServices.UnityServicesError p0, string p1)
            {

            };
            Monetizationlistener.UnityContentReady += delegate(string Id, Com.Unity3d.Services.Monetization.Placementcontent.Core.PlacementContent Adcontent)
            {
                switch (Id)
                {
                    case "mixedPlacement":
                        break;
                    case "rewardedVideo":
                        break;
                }
            };
            Monetizationlistener.UnityContentChange += delegate(string p0, Com.Unity3d.Services.Monetization.Placementcontent.Core.PlacementContent p1, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p2, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p3)
            {
                
            };
            Monetizationlistener.UnityContentStarted += delegate(string p0)
            {
                
            };
            Monetizationlistener.UnityContentFinished += delegate(string p0, UnityAds.FinishState finishState)
            {
                
            };
            Com.Unity3d.Services.Monetization.UnityMonetization.Initialize(Activity1.SharedActivity, Unity_gameID, Monetizationlistener, true);
        }
        
        public static bool hasInterstitial()
        {
            return isInterstitialReady;
        }

        /// <summary>
        /// True only while AdState is VideoReady. Once a Finished or Error callback moves the state
        /// on, another Ready event is needed before the ad can show again.
        /// </summary>
        public static bool hasRewardInterstitial()
        {
            return AdState == UnityRewardAdState.VideoReady;
        }

        /// <summary>
        /// Does nothing when no interstitial is ready, and the caller gets no signal that nothing
        /// was shown.
        /// </summary>
        public static void showAd()
        {
            if (hasInterstitial())
            {                
                UnityAds.Show(Activity1.SharedActivity, "video");
            }
        }

        public static void showRewardAd()
        {
            if (hasRewardInterstitial())
            {
                UnityAds.Show(Activity1.SharedActivity, "rewardedVideo");
            }
        }

        /// <summary>
        /// Any state overwrites any other with no checks. For example, a Ready event after
        /// VideoDone sets VideoReady, and VideoCompleted then returns false.
        /// </summary>
        public static void SwitchState(UnityRewardAdState state)
        {
            AdState = state;
        }

        /// <summary>
        /// True from a Completed finish of "rewardedVideo" until the next state change.
        /// </summary>
        internal static bool VideoCompleted()
        {
            return AdState == UnityRewardAdState.VideoDone;
        }
    }

    /// <summary>
    /// Rewarded-video lifecycle read by hasRewardInterstitial and VideoCompleted. None is the
    /// initial value.
    /// </summary>
    public enum UnityRewardAdState
    {
        None,
        VideoReady,
        HasError,
        SkippedPlayback,
        VideoDone,
    }
}
