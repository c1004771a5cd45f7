// Stand-in for the AppLovin SDK and its AdMob adapters: an ad is received as soon as it is asked
// for; showing one prints a line and reports it displayed, then hidden.
using System;
using Android.Content;
using Com.Applovin.Sdk;

namespace Com.Applovin.Sdk
{
    public interface IAppLovinAd
    {
    }

    public interface IAppLovinAdLoadListener
    {
        void AdReceived(IAppLovinAd ad);
        void FailedToReceiveAd(int errorCode);
    }

    public interface IAppLovinAdDisplayListener
    {
        void AdDisplayed(IAppLovinAd ad);
        void AdHidden(IAppLovinAd ad);
    }

    public class AppLovinAdSize
    {
        public static readonly AppLovinAdSize Interstitial = new AppLovinAdSize();
    }

    public class AppLovinAdService
    {
        class Ad : IAppLovinAd
        {
        }

        /// <summary>
        /// In this stub AdReceived fires before LoadNextAd returns and a load never fails; the real
        /// service loads over the network and may call FailedToReceiveAd.
        /// </summary>
        public void LoadNextAd(AppLovinAdSize size, IAppLovinAdLoadListener listener) => listener.AdReceived(new Ad());
    }

    public class AppLovinSdk
    {
        static readonly AppLovinSdk instance = new AppLovinSdk();

        public AppLovinAdService AdService { get; } = new AppLovinAdService();

        public static void InitializeSdk(Context context) { }

        public static AppLovinSdk GetInstance(Context context) => instance;
    }
}

namespace Com.Applovin.Adview
{
    public class AppLovinInterstitialAd
    {
        class Ad : IAppLovinAd
        {
        }

        IAppLovinAdDisplayListener displayListener;

        public static AppLovinInterstitialAd Create(AppLovinSdk sdk, Context context) => new AppLovinInterstitialAd();

        public void SetAdDisplayListener(IAppLovinAdDisplayListener listener) => displayListener = listener;

        public void Show()
        {
            var ad = new Ad();
            Console.WriteLine("[ads] AppLovin interstitial shown");
            displayListener?.AdDisplayed(ad);
            displayListener?.AdHidden(ad);
        }
    }
}

namespace Com.Applovin.Mediation.Adapters
{
    public class AppLovinMediationAdapter
    {
    }
}

namespace Com.Applovin.Applovinnetworks
{
    public class AppLovinCustomEventBanner
    {
    }
}
