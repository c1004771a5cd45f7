/*
 * Loads and shows one Amazon interstitial kept in static fields. AmzListener events set
 * has_interstitial, and dismissing the ad calls Initialize again, so a fresh ad loads after each
 * show. Initialize must run before DisplayInterstitial, and callers can check has_Ads first.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Amazon.Device.Ads;
namespace Down.droid.Ads
{   
    public static class AmzAds
    {       
        #region Interstitial AD
        static InterstitialAd interstitialAd;
        static bool has_interstitial;
        static Context AppContext;
        /// <summary>
        /// Stores the context so the dismiss handler can rebuild the ad without a caller.
        /// </summary>
        public static void Initialize(Context con)
        {
            AppContext = con;
            LoadInterstitialAdd(con);
          
        }
       


        static string APP_KEY = "YOUR_AMAZON_APP_KEY";

        
        /// <summary>
        /// Each call replaces the shared ad and listener, sets the app key before loading, and asks
        /// for geolocation targeting.
        /// </summary>
        static void LoadInterstitialAdd(Context con)
        {
           
            interstitialAd = new InterstitialAd(con);
            AmzListener listener = new AmzListener();
            listener.AmzAdLoaded += () => { has_interstitial = true; };
            listener.AmzAdExpanded += () => { };
            listener.AmzAdCollasped += () => { };
            listener.AmzAdDismissed += () => {
                has_interstitial = false;
                // Initialize reuses the stored context to build and load the next ad.
                Initialize(AppContext);
            };
            listener.AmzAdFailedToLoad += () => { has_interstitial = false; };
            interstitialAd.SetListener(listener);
            AdRegistration.SetAppKey(APP_KEY);
            AdTargetingOptions option = new AdTargetingOptions();
            option.EnableGeoLocation(true);
            interstitialAd.LoadAd(option);
        }

        /// <summary>
        /// True only between a load callback and the next dismissal or failure.
        /// </summary>
        public static bool has_Ads()
        {
            return has_interstitial;
        }
        public static void DisplayInterstitial()
        {
            interstitialAd.ShowAd();
        }
        #endregion


    }

    /// <summary>
    /// Each callback returns early unless AmzAdLoaded has a subscriber, so LoadInterstitialAdd
    /// subscribes to every event.
    /// </summary>
    internal class AmzListener : Java.Lang.Throwable, IAdListener
    {
        public delegate void AdLoadedEvent();
        public event AdLoadedEvent AmzAdLoaded;
        public void OnAdCollapsed(IAd p0)
        {
            if (AmzAdLoaded == null) return;
            AmzAdCollasped();
        }

        public delegate void AdDismissedEvent();
        public event AdDismissedEvent AmzAdDismissed;
        public void OnAdDismissed(IAd p0)
        {
           
            if (AmzAdLoaded == null) return;
            AmzAdDismissed();
        }
        public delegate void AdExpandedEvent();
        public event AdExpandedEvent AmzAdExpanded;
        public void OnAdExpanded(IAd p0)
        {
            if (AmzAdLoaded == null) return;
            AmzAdExpanded();
        }
        public delegate void AdFailedTodLoadEvent();
        public event AdFailedTodLoadEvent AmzAdFailedToLoad;
        public void OnAdFailedToLoad(IAd p0, AdError p1)
        {
            if (AmzAdLoaded == null) return;
            AmzAdFailedToLoad();
        }

        public void OnAdLoaded(IAd p0, AdProperties p1)
        {
            if (AmzAdLoaded == null) return;
            AmzAdLoaded();
        }

        public delegate void AdCollapsedEvent();
        public event AdCollapsedEvent AmzAdCollasped;
    }
}
