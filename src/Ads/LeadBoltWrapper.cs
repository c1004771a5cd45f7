/*
 * Drives the LeadBolt AppTracker SDK from static state. initLeadBolt stores the context, starts a
 * session and caches the "inapp" section. ShowInterstitial then displays that section, but only
 * when AppTracker reports it ready. Every call passes the shared mContext, so initLeadBolt must
 * come first.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Gms.Ads;


using Java.Lang;

using Microsoft.Xna.Framework;
using zaldeZo.Audio;
using AppTrackerXamarin;


namespace Ads
{
    public static class LeadBoltWrapper
    {
        static Android.Content.Context mContext;
        static internal bool isReady=false;

        static string YOUR_API_KEY = "YOUR_LEADBOLT_API_KEY";
		static string IAD_SECTION_NAME = "inapp";
		static string YOUR_PLACEMENT_LOCATION_REWARDED = "video";
        internal static bool hasInterstitial=false;
        internal static bool hasRewardedVideo=false;

        public static void initLeadBolt(Android.Content.Context pContext)
        {
            mContext = pContext;

			AppTracker.Framework = "xamarin";
            StartInterstitial();
        }

        public static void StartInterstitial()
        {
            // Both flags are cleared before the session restarts, so calling StartInterstitial
            // again resets them.
            hasInterstitial = false;
            hasRewardedVideo = false;
            AppTracker.StartSession(mContext, YOUR_API_KEY, true);
            AppTracker.LoadModuleToCache(mContext, IAD_SECTION_NAME);
        }

        public static void ShowInterstitial()
        {
            // LoadModule runs only for an ad that is already cached, so a call made while loading
            // shows nothing.
            if (AppTracker.IsAdReady(IAD_SECTION_NAME))
            {
                AppTracker.LoadModule(mContext, IAD_SECTION_NAME);
            }
        }

        public static bool isInterstialReady()
        {
            return AppTracker.IsAdReady(IAD_SECTION_NAME);
        }

        static internal void GetRewardVideo()
        {
            // This caches the "video" placement without starting a session, so it relies on
            // StartInterstitial having run.
            AppTracker.LoadModuleToCache(mContext, YOUR_PLACEMENT_LOCATION_REWARDED);
        }

        static internal void GetInterstitial()
        {
            AppTracker.LoadModuleToCache(mContext, IAD_SECTION_NAME);
        }
    }

}
