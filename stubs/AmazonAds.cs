// Stand-in for the Amazon Mobile Ads SDK: an interstitial loads at once and reports through its
// listener; showing it prints a line and reports it expanded, then dismissed.
using System;
using Android.Content;

namespace Com.Amazon.Device.Ads
{
    public interface IAd
    {
    }

    public class AdProperties
    {
    }

    public class AdError
    {
    }

    public interface IAdListener
    {
        void OnAdLoaded(IAd ad, AdProperties properties);
        void OnAdFailedToLoad(IAd ad, AdError error);
        void OnAdExpanded(IAd ad);
        void OnAdCollapsed(IAd ad);
        void OnAdDismissed(IAd ad);
    }

    public static class AdRegistration
    {
        public static string AppKey { get; private set; }

        public static void SetAppKey(string appKey) => AppKey = appKey;
    }

    public class AdTargetingOptions
    {
        public bool GeoLocationEnabled { get; private set; }

        public AdTargetingOptions EnableGeoLocation(bool enable)
        {
            GeoLocationEnabled = enable;
            return this;
        }
    }

    public class InterstitialAd : IAd
    {
        IAdListener listener;
        bool loaded;

        public InterstitialAd(Context context) { }

        public void SetListener(IAdListener adListener) => listener = adListener;

        /// <summary>
        /// In this stub the ad loads at once and OnAdLoaded fires before LoadAd returns; the real
        /// SDK loads over the network and reports later.
        /// </summary>
        public bool LoadAd(AdTargetingOptions options)
        {
            loaded = true;
            listener?.OnAdLoaded(this, new AdProperties());
            return true;
        }

        public bool ShowAd()
        {
            if (!loaded)
                return false;
            loaded = false;
            Console.WriteLine("[ads] Amazon interstitial shown");
            listener?.OnAdExpanded(this);
            listener?.OnAdDismissed(this);
            return true;
        }
    }
}
