// Stand-in for Google Mobile Ads (AdMob) and its Chartboost mediation adapter: every ad loads at
// once and reports through the listener it was given; showing one prints a line. No network.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Ads.Reward;
using Android.OS;
using Java.Lang;

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public IReadOnlyList<string> TestDevices { get; private set; }

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();
            readonly Dictionary<Class, Bundle> extras = new Dictionary<Class, Bundle>();

            /// <summary>
            /// In this stub the extras stay in the builder and Build drops them; a real request
            /// carries them to the mediation adapters.
            /// </summary>
            public Builder AddNetworkExtrasBundle(Class adapter, Bundle bundle)
            {
                extras[adapter] = bundle;
                return this;
            }

            public Builder AddCustomEventExtrasBundle(Class adapter, Bundle bundle)
            {
                extras[adapter] = bundle;
                return this;
            }

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => new AdRequest { TestDevices = testDevices.ToArray() };
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdListener : Throwable
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdClosed() { }
        public virtual void OnAdOpened() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
        public virtual void OnAdLeftApplication() { }
    }

    public class AdView : Views.View
    {
        public AdView(Context context) : base(context) { }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request) => IsLoaded = true;
        public void Resume() { }
        public void Pause() { }
        public void Destroy() => IsLoaded = false;
    }

    public class InterstitialAd : IDisposable
    {
        public InterstitialAd(Context context) { }

        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Loads at once in this stub and calls OnAdLoaded before returning, never failing; the
        /// real SDK loads over the network and reports later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
            AdListener?.OnAdLoaded();
        }

        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            Console.WriteLine("[ads] AdMob interstitial shown");
            // Opened and closed back to back here; on a device, OnAdClosed comes only when the
            // user dismisses the ad.
            AdListener?.OnAdOpened();
            AdListener?.OnAdClosed();
        }

        public void Dispose() => AdListener = null;
    }

    public static class MobileAds
    {
        public static void Initialize(Context context) { }

        public static void Initialize(Context context, string applicationId) { }

        public static IRewardedVideoAd GetRewardedVideoAdInstance(Context context) => new RewardedVideoAd();
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem
    {
        string Type { get; }
        int Amount { get; }
    }

    public interface IRewardedVideoAdListener
    {
        void OnRewardedVideoAdLoaded();
        void OnRewardedVideoAdFailedToLoad(int errorCode);
        void OnRewardedVideoAdOpened();
        void OnRewardedVideoStarted();
        void OnRewarded(IRewardItem reward);
        void OnRewardedVideoAdClosed();
    }

    public interface IRewardedVideoAd
    {
        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        bool IsLoaded { get; }
        void LoadAd(string adUnitId, AdRequest request);
        void Show();
    }

    class RewardedVideoAd : IRewardedVideoAd
    {
        class RewardItem : IRewardItem
        {
            /// <summary>
            /// Fixed type and amount in this stub; a real reward carries what the ad unit is set up
            /// with.
            /// </summary>
            public string Type => "reward";
            public int Amount => 1;
        }

        public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        public bool IsLoaded { get; private set; }

        public void LoadAd(string adUnitId, AdRequest request)
        {
            IsLoaded = true;
            RewardedVideoAdListener?.OnRewardedVideoAdLoaded();
        }

        /// <summary>
        /// Plays the video to its end: opened, started, rewarded, closed.
        /// </summary>
        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            IRewardedVideoAdListener listener = RewardedVideoAdListener;
            Console.WriteLine("[ads] AdMob rewarded video shown");
            listener?.OnRewardedVideoAdOpened();
            listener?.OnRewardedVideoStarted();
            listener?.OnRewarded(new RewardItem());
            listener?.OnRewardedVideoAdClosed();
        }
    }
}

namespace Com.Google.Ads.Mediation.Chartboost
{
    public class ChartboostAdapter
    {
        public class ChartboostExtrasBundleBuilder
        {
            Com.Chartboost.Sdk.Chartboost.CBFramework framework;
            string frameworkVersion;

            public ChartboostExtrasBundleBuilder SetFramework(Com.Chartboost.Sdk.Chartboost.CBFramework framework, string version)
            {
                this.framework = framework;
                frameworkVersion = version;
                return this;
            }

            public Bundle Build()
            {
                var bundle = new Bundle();
                bundle.PutString("framework", framework.ToString());
                bundle.PutString("framework_version", frameworkVersion);
                return bundle;
            }
        }
    }
}
