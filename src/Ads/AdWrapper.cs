/*
 * Picks and shows ads from several networks. AdMobListenter turns Google Mobile Ads callbacks into
 * C# events, and AdWrapper's handlers for them set shared static flags that the display methods
 * read. An interstitial request passes a reward pause and two random draws before it reaches
 * AdMob, a second-tier wrapper, AppLovin or Chartboost. Rewarded videos load through the same
 * mediated request builder, and each reward stores an ad pause time one hour ahead in DataStore.
 * CreateInterstitialAd, CreateRewardAds, xApplovinWrapper.init and XChartBoostWrapper.init must
 * run before the matching display calls, and Activity1.SharedActivity must already be set.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using PRIROVEX.Storage;
using System;
using dj.GAndroid;
using Com.Applovin.Mediation.Adapters;
using Java.Lang;
using Com.Applovin.Sdk;
using Android.Util;
using Com.Google.Ads.Mediation.Chartboost;

namespace Ads
{
    /// <summary>
    /// Turns the AdListener overrides into C# events; each override raises its event only when it
    /// has a subscriber, then calls the base method.
    /// </summary>
    class AdMobListenter : AdListener
    {
        public delegate void AdLoadedEvent();
        public event AdLoadedEvent AdLoaded;
        public delegate void AdClosedEvent();
        public event AdClosedEvent AdClosed;
        public delegate void AdOpenedEvent();
        public event AdOpenedEvent AdOpened;
        public delegate void AdFailedToLoadEvent();
        public event AdFailedToLoadEvent AdFailedToLoad;
        public delegate void AdLeftApplicationEvent();
        public event AdLeftApplicationEvent AdLeftApplication;
        
        public override void OnAdLoaded()
        {  
           
          
            
                if (AdLoaded != null)
                {
                    AdLoaded();
                }
            base.OnAdLoaded();
           
            
        }
        public override void OnAdClosed()
        {
            
            
                if (AdClosed != null)
                {
                    AdClosed();
                }
            base.OnAdClosed();
            
            
            
        }
        public override void OnAdOpened()
        {
            if (AdOpened != null)
            {
                AdOpened();
            }
            base.OnAdOpened();
        }
        /// <summary>
        /// The error code goes only to the base method, so subscribers learn that the load failed
        /// but not why.
        /// </summary>
        public override void OnAdFailedToLoad(int errorCode)
        {
            if (AdFailedToLoad != null)
            {
                AdFailedToLoad();
            }
           base.OnAdFailedToLoad(errorCode);
        }
        public override void OnAdLeftApplication()
        {
            if (AdLeftApplication != null)
            {
                AdLeftApplication();
            }
            base.OnAdLeftApplication();
        }
    }

    /// <summary>
    /// All state is static and shared by every caller, so each Create method replaces the ad and
    /// listener that earlier calls built.
    /// </summary>
    public static class AdWrapper
    {
        public static string iAD = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        public static string bannerAdID = "YOUR_ADMOB_BANNER_UNIT_ID";
        static Context mcontext;
        static bool interStitalAdvertLoaded = false;
        static bool ninterStitalAdvertLoaded = false;
        static TimeSpan pauseSpan = TimeSpan.Zero;
        static bool rewardedAdvertLoaded = false;
        /// <summary>
        /// Reads and writes rewardAdLoaded, the flag that CreateRewardAds, its AdLoaded handler and
        /// ShowRewardAd use.
        /// </summary>
        internal static bool RewardedAdvertLoaded { get => rewardAdLoaded; set => rewardAdLoaded = value; }

     
        
        public static IRewardedVideoAd rewardVid;
        public static string App_ID = "YOUR_ADMOB_APP_ID";
        public static string Rw_ID = "YOUR_ADMOB_REWARDED_UNIT_ID";

        /// <summary>
        /// Counts DieCnt calls; once it reaches errorLimit (3), one interstitial is attempted and
        /// the count restarts at zero.
        /// </summary>
        static int died = 0;
        static int errorLimit = 3;
        /// <summary>
        /// Set by an AdMob load failure and cleared by a load; DisplayGoogleAD rebuilds the
        /// interstitial only while it is set.
        /// </summary>
        static bool hasAdError = false;
        static bool rewardAdError = false;
        static bool rewardVidbegan = false;
        static bool RewardVidCompleted = false;
        static bool rewardAdLoaded;
        static bool rewardClosed;
        /// <summary>
        /// Written only by ShowRewardAd(int), so it holds the last level passed there even if no
        /// video was shown.
        /// </summary>
        public static int UnlockIndex { get; private set; }

        public static bool InterStitalAdvertLoaded { get => interStitalAdvertLoaded; set => interStitalAdvertLoaded = value; }

        /// <summary>
        /// Returns a new, unloaded ad that is not stored or given a listener; the caller must wire
        /// and load it.
        /// </summary>
        public static InterstitialAd RequestInterstitialAd(Context con)
        {
            return new InterstitialAd(con)
            { AdUnitId = iAD.Trim() };
        }

        public static InterstitialAd InterstitialAd;
        /// <summary>
        /// Builds the shared AdMob interstitial and starts its load. Closing it disposes it and
        /// builds the next one, so a fresh ad preloads after each show. A failed load only sets
        /// flags; the retry happens later in DisplayGoogleAD.
        /// </summary>
        public static void CreateInterstitialAd(Context con)
        {
            InterstitialAd = new InterstitialAd(con);
            InterstitialAd.AdUnitId = iAD;
            AdMobListenter listener = new AdMobListenter();
            listener.AdLoaded += () => {
                hasAdError = false;
                interStitalAdvertLoaded = true;
            };
            listener.AdOpened += () =>
            {

            };
            listener.AdClosed += () => {
                interStitalAdvertLoaded = false;
                // The handler reads the static field, so it disposes the ad that just closed
                // before CreateInterstitialAd overwrites the field with a new one.
                InterstitialAd.Dispose();
                // The rebuild always uses the shared activity's application context, not the con
                // first passed in.
                CreateInterstitialAd(Activity1.SharedActivity.ApplicationContext);
            
            };
            listener.AdFailedToLoad += () =>
            {               
                hasAdError = true;
                InterStitalAdvertLoaded = false;
                
            };
            listener.AdLeftApplication += () =>
            {

            };
            InterstitialAd.AdListener = listener;
            // Loads with the mediated request from GetAdRequest; the listener above is already
            // attached, so the load result reaches these handlers.
            InterstitialAd.CustomBuild();
            
        }
        /// <summary>
        /// Nothing shows while a reward pause is active. After that only a draw of 1 out of 0 to 3
        /// goes on, so about one call in four tries to show an ad.
        /// </summary>
        public static void DisplayInterstitialAdvert()
        {
           
            if (isAdPaused()) return;
            // Each Random is seeded with the current millisecond, so generators created in the
            // same millisecond give the same draws.
            if (new Random(DateTime.Now.Millisecond).Next(4) != 1) return;
            showOthers();
        }

        private static void showOthers()
        {

            // Next(2) gives 0 or 1. A 1 (about half of calls) goes straight to AdMob, and a 0 goes
            // to the second tier.
            if(new Random(DateTime.Now.Millisecond).Next(2) > 0)
            {
                DisplayGoogleAD();
                return;
            }
            Display2ndTierAds();
        }

        /// <summary>
        /// If the second-tier wrapper reports an interstitial error, it only starts a new load and
        /// shows nothing this time. If it has an ad ready, that ad is shown. Otherwise the choice
        /// passes to the third tier.
        /// </summary>
        private static void Display2ndTierAds()
        {
            if(XUnityWrapper.hasInterstitialError)
            {
                XUnityWrapper.CreateIAd();
                return;
            }
            if (XUnityWrapper.hasInterstitial())
            {
                XUnityWrapper.showAd();
                return;
            }
            DisplayThirdTierAds();


        }

        private static void DisplayThirdTierAds()
        {
            Random ran
                = new Random(DateTime.Now.Millisecond);
           
            // 0 tries AppLovin and 1 tries Chartboost, each falling back to AdMob. A draw of 2
            // leaves the switch without showing an ad.
            switch (ran.Next(3))
            {
                case 0:
                    // After an AppLovin error this call only asks for a new AppLovin ad and
                    // returns without showing anything.
                    if(xApplovinWrapper.hasError)
                    {
                        xApplovinWrapper.GetInterstialAds();
                        return;

                    }
                    if(xApplovinWrapper.hasInterstitialAd)
                    {
                        xApplovinWrapper.DisplayInterstitialAd();
                        return;
                    }

                    DisplayGoogleAD();
                    break;
              
                case 1:
                    if (XChartBoostWrapper.isReady())
                    {
                        XChartBoostWrapper.DisplayInterstitial();
                        return;
                    }

                    DisplayGoogleAD();
                    break;

            }
        }
            

        /// <summary>
        /// Shows the AdMob interstitial if it has loaded. Otherwise it offers AppLovin, and it
        /// rebuilds the AdMob ad only after a failed load, so a load still in progress is left
        /// alone.
        /// </summary>
        private static void DisplayGoogleAD()
        {
            
            if (InterStitalAdvertLoaded)
            {
                InterstitialAd.Show();
            }
            else
            {
                ADsNoFallBack();
                if(hasAdError)
                CreateInterstitialAd(Activity1.SharedActivity.ApplicationContext);
            }
        }

        
        /// <summary>
        /// Shows an AppLovin interstitial only if one is ready; otherwise it does nothing.
        /// </summary>
        public static void ADsNoFallBack()
        {
            if (xApplovinWrapper.hasInterstitialAd)
                xApplovinWrapper.DisplayInterstitialAd();
        }
        public static AdView ad;
        /// <summary>
        /// Stores the banner in the shared field, so each call replaces the last one. The banner
        /// stays empty until CustomBannerBuild loads it.
        /// </summary>
        public static AdView ConstructStandardBanner(Context con, AdSize adsize)
        {
            ad = new AdView(con);
            ad.AdSize = adsize;
            ad.AdUnitId = bannerAdID.Trim();
            return ad;
        }

        public static AdView CustomBannerBuild(this AdView ad)
        {
           var builder = GetBannerAdRequest();
            ad.LoadAd(builder.Build());
            return ad;
        }
        public static InterstitialAd CustomBuild(this InterstitialAd iad)
        {
            var builder = GetAdRequest();
            iad.LoadAd(builder.Build());
            return iad;

        }
        /// <summary>
        /// The calls run from the inside out: Facebook, Chartboost, Vungle, then AppLovin. The
        /// Facebook and Vungle steps return the builder unchanged, so the request carries only
        /// Chartboost and AppLovin interstitial extras. Rewarded videos use this request as well.
        /// </summary>
        public static AdRequest.Builder GetAdRequest()
        {
            return   AddAppLovinIadMediation(
                addVungleMediation(
                AddCbMediation(
                AddFbMediation(new AdRequest.Builder()
                )
                )
                ));

        }

        /// <summary>
        /// Same chain as GetAdRequest, but without Chartboost extras and with the AppLovin banner
        /// custom event instead of the interstitial adapter.
        /// </summary>
        public static AdRequest.Builder GetBannerAdRequest()
        {
            return
                AddAppLovinBannerMediation(
                addVungleMediation(
                AddFbMediation(new AdRequest.Builder()
            
                )
                ));
        }

        public static AdRequest.Builder AddCbMediation(AdRequest.Builder builder)
        {
            var extras = new Com.Google.Ads.Mediation.Chartboost.ChartboostAdapter.ChartboostExtrasBundleBuilder();
            extras.SetFramework(Com.Chartboost.Sdk.Chartboost.CBFramework.CBFrameworkOther, "1.2.3");
            var bundler = extras.Build();
            // The bundle is keyed by the adapter's Java class, so mediation passes it only to the
            // Chartboost adapter.
            builder.AddNetworkExtrasBundle(Java.Lang.Class.FromType(typeof(ChartboostAdapter)), bundler);


            return builder;
        }

        public static AdRequest.Builder AddFbMediation(AdRequest.Builder p)
        {
            return p;

        }

        public static AdRequest.Builder addVungleMediation(AdRequest.Builder p)
        {
            return p;
        }


        public static AdRequest.Builder AddAppLovinIadMediation(AdRequest.Builder builder)
        {

            
            var extras = new Bundle();
            // The value placed under "zone_id" is Interstitial_ID, not Iad_ZoneID.
            extras.PutString("zone_id", xApplovinWrapper.Interstitial_ID);
            builder.AddCustomEventExtrasBundle(Class.FromType(typeof(AppLovinMediationAdapter)), extras);
            
            
            return builder;
        }


        public static AdRequest.Builder AddAppLovinBannerMediation(AdRequest.Builder builder)
        {

            var extras = new Bundle();
            extras.PutString("zone_id", xApplovinWrapper.Banner_ZoneID);


                // The extras are keyed to the AppLovin banner custom-event class, so only that
                // class receives the banner zone.
                builder.AddCustomEventExtrasBundle(Class.FromType(typeof(Com.Applovin.Applovinnetworks.AppLovinCustomEventBanner)), extras);

            return builder;

        }


        /// <summary>
        /// Registers fixed device IDs as test devices. Neither request builder above calls it, so a
        /// caller that wants test ads must apply it to the builder.
        /// </summary>
        public static AdRequest.Builder SetEnableTest(AdRequest.Builder builder)
        {

            builder.AddTestDevice("B3EEABB8EE11C2BE770B684D95219ECB");
            builder.AddTestDevice("E2406C60E0D6DF00616EE0C365F831F4");
            builder.AddTestDevice("2860F2A9806F99399DF6121F31ADCC0C");
            builder.AddTestDevice("D86D0BD72E25A053DF290D3A71E55F6F");
            builder.AddTestDevice("964667BD0E6B61E1B722620FE5D29C78");
            builder.AddTestDevice("300F105647777A22661C02CF21B71687");


            return builder;
        }


        //reward advert

        public static void CreateRewardAds()
        {
            // Runs again on each reward, because the AdOnRewarded handler calls CreateRewardAds to
            // load the next video.
            MobileAds.Initialize(Activity1.SharedActivity, App_ID);
            // Cleared before the new load so that ShowRewardAd waits for this load's AdLoaded
            // event.
            rewardAdLoaded = false;

            rewardVid = MobileAds.GetRewardedVideoAdInstance(Activity1.SharedActivity);
            RewardAdsListener listener = new RewardAdsListener();
            
            // Nothing in this class sets it back to false, so hasRewardAdError keeps reporting the
            // first failure.
            listener.AdFailedToLoad += () => {
                rewardAdError = true;
            };
            listener.AdLoaded += () => {
                rewardAdLoaded = true;
            };
            // A new video starts a new outcome, so the last one's flags are cleared.
            listener.AdOnPlayBackStarted += () => { rewardVidbegan = true; rewardClosed = false; RewardVidCompleted = false; };
            
        
            listener.AdClosed += () => { rewardClosed = true;};
            // The order matters: UnlockReward starts the one-hour ad pause, then CreateRewardAds
            // replaces the listener and loads the next video.
            listener.AdOnRewarded += () =>
            {
                RewardVidCompleted = true;
                UnlockReward();
                CreateRewardAds();
            };
            rewardVid.RewardedVideoAdListener = listener;
            BuildRewardAd( rewardVid);
        }
        
        /// <summary>
        /// Loads Rw_ID with the same mediated request that interstitials use.
        /// </summary>
        public static void BuildRewardAd(IRewardedVideoAd rewardedVideo)
        {
            var builder = GetAdRequest();
            
            rewardedVideo.LoadAd(Rw_ID, builder.Build());
        }
        public static void ShowRewardAd()
        {
            // A shown video is spent: the flag waits for the next load.
            if (rewardAdLoaded) { rewardAdLoaded = false; rewardVid.Show(); }
        }

        /// <summary>
        /// Unlike the parameterless overload, this one checks the SDK's IsLoaded, not
        /// rewardAdLoaded, and it records lvl even when nothing is shown.
        /// </summary>
        public static void ShowRewardAd(int lvl)
        {
            UnlockIndex = lvl;
            if (rewardVid.IsLoaded) rewardVid.Show();
        }
        
        /// <summary>
        /// Does the same as BuildRewardAd but returns the ad so calls can be chained.
        /// </summary>
        public static IRewardedVideoAd RewardAdBuild(this IRewardedVideoAd iad) 
        {
            var builder = GetAdRequest();
            iad.LoadAd(Rw_ID, builder.Build());
            return iad;
       }

        public static bool hasRewardAdError()
        {
            return rewardAdError;
        }
        /// <summary>
        /// True once a video has started and then been closed before it was completed.
        /// </summary>
        public static bool RewardSkipped()
        {
            // The flags are reset only when playback starts, so the answer stays the same until
            // the next video begins.
            if (rewardVidbegan && rewardClosed && !RewardVidCompleted) return true;
            return false;
        }
        /// <summary>
        /// Calls UnlockAdPause, which calls SetPauseAdsTime; the reward's only effect here is the
        /// ad pause.
        /// </summary>
        public static void UnlockReward()
        {
            
            UnlockAdPause();

        }
        public static void UnlockAdPause()
        {
            SetPauseAdsTime();
        }



        /// <summary>
        /// Ads count as paused while the stored time is in the future, so the current time that
        /// GetAdsPauseTime gives when none is stored never pauses them. A reward at time T pauses
        /// ads until T plus one hour.
        /// </summary>
        public static bool isAdPaused()
        {

            return (DataStore.GetAdsPauseTime() - DateTime.Now).TotalSeconds > 0;
        }
        public static void SetPauseAdsTime()
        {
            // Overwrites any stored time instead of adding to it. Rewards at 10:00 and 10:30 pause
            // ads until 11:30, not 12:00.
            DataStore.SetAdPauseTime(DateTime.Now.AddHours(1));
        }
        /// <summary>
        /// Calls 1 and 2 only count up. Call 3 reaches errorLimit, calls DisplayInterstitialAdvert
        /// and resets the count to 0, even if the pause or the random draw stops the ad from
        /// showing.
        /// </summary>
        public static void DieCnt()
        {
            died++;
            if (died >= errorLimit)
            {
                DisplayInterstitialAdvert();
                died = 0;
            }
        }


    }


    /// <summary>
    /// Keeps AppLovin interstitial state in two static flags that the load and display listeners
    /// update; AdWrapper reads them to pick a network.
    /// </summary>
    class xApplovinWrapper
    {
        public static string Banner_Zone = "bannerZone";
        public static string Banner_ZoneID = "YOUR_APPLOVIN_BANNER_ZONE_ID";
        public static string Interstitial_ID = "InterstitialOptimized";
        public static string Iad_ZoneID = "YOUR_APPLOVIN_INTERSTITIAL_ZONE_ID";
        public static bool hasInterstitialAd = false;
        public static bool hasError = false;

        /// <summary>
        /// Starts the SDK with the shared application context, then requests the first
        /// interstitial.
        /// </summary>
        public static void init()
        {
            AppLovinSdk.InitializeSdk(Activity1.SharedActivity.ApplicationContext);
            GetInterstialAds();
        }

        /// <summary>
        /// Each call makes a new listener and asks AdService for the next interstitial. Both flags
        /// change only when the load callback arrives.
        /// </summary>
        public static void GetInterstialAds()
        {

            ApplovinLoadInterstialListener listener = new ApplovinLoadInterstialListener();
            listener.ApplovinAdReceived += () => { hasInterstitialAd = true; hasError = false; };
            listener.ApplovinAdFailedToReceive += () => { hasInterstitialAd = false; hasError = true; };
            AppLovinSdk.GetInstance(Activity1.SharedActivity.ApplicationContext).AdService.LoadNextAd(AppLovinAdSize.Interstitial, listener);
        }

        /// <summary>
        /// A shown ad clears hasInterstitialAd, and hiding it starts the next load, so at most one
        /// ad is kept ready. With no ad loaded, nothing is shown.
        /// </summary>
        public static void DisplayInterstitialAd()
        {

            ApplovinIadDisplaylListener listener = new ApplovinIadDisplaylListener();
            listener.ApplovinAdDisplayed += () => { hasInterstitialAd = false; };

            listener.ApplovinAdClosed += () => { GetInterstialAds(); };
            if (hasInterstitialAd)
            {


                var inter = Com.Applovin.Adview.AppLovinInterstitialAd.Create(AppLovinSdk.GetInstance(Activity1.SharedActivity.ApplicationContext), Activity1.SharedActivity);
                inter.SetAdDisplayListener(listener);
                inter.Show();
                
            }
        }

        public static bool hasIAd()
        {
            return hasInterstitialAd;
        }
    }
    /// <summary>
    /// Derives from Java.Lang.Throwable to get the Java-side object that Android bindings need to
    /// implement a Java listener interface.
    /// </summary>
    class ApplovinLoadInterstialListener : Java.Lang.Throwable, IAppLovinAdLoadListener
    {
        public delegate void ApplovinAdLoad();
        public event ApplovinAdLoad ApplovinAdReceived;
        public delegate void AppLovinAdFailed();
        public event AppLovinAdFailed ApplovinAdFailedToReceive;

        public void AdReceived(IAppLovinAd p0)
        {
            if (ApplovinAdReceived != null)
            {
                ApplovinAdReceived();
            }
        }

        /// <summary>
        /// The failure code in p0 is not passed on to subscribers.
        /// </summary>
        public void FailedToReceiveAd(int p0)
        {
            if (ApplovinAdFailedToReceive != null) ApplovinAdFailedToReceive();
        }
    }
    /// <summary>
    /// Bridges AppLovin display callbacks to events; xApplovinWrapper uses AdHidden to start the
    /// next load.
    /// </summary>
    class ApplovinIadDisplaylListener : Java.Lang.Throwable, IAppLovinAdDisplayListener
    {
        public delegate void ApplovinAdDisplay();
        public event ApplovinAdDisplay ApplovinAdDisplayed;
        public delegate void AppLovinAdHidden();
        public event AppLovinAdHidden ApplovinAdClosed;

       
        public void AdDisplayed(IAppLovinAd p0)
        {
            if (ApplovinAdDisplayed != null) ApplovinAdDisplayed();
        }

        public void AdHidden(IAppLovinAd p0)
        {
            
            if (ApplovinAdClosed != null) ApplovinAdClosed();
           
        }
    }
    

    /// <summary>
    /// Uses the Chartboost location "Default" for caching, checking and showing alike.
    /// </summary>
    class XChartBoostWrapper
    {
        private static string APP_ID = "YOUR_CHARTBOOST_APP_ID";
        private static string Signature = "YOUR_CHARTBOOST_APP_SIGNATURE";
        /// <summary>
        /// Starts the SDK, caches one interstitial, then turns on auto-caching so the SDK refills
        /// the cache after later shows.
        /// </summary>
        public static void init(Activity pContext)
        {
           
            Com.Chartboost.Sdk.Chartboost.StartWithAppId(pContext, APP_ID.Trim(), Signature.Trim());
            CacheAd();
            Com.Chartboost.Sdk.Chartboost.AutoCacheAds = true;
        }
        public static void DisplayInterstitial()
        {
            Com.Chartboost.Sdk.Chartboost.ShowInterstitial("Default");
            
        }
        public static bool isReady()
        {
            return Com.Chartboost.Sdk.Chartboost.HasInterstitial("Default");
        }
        public static void CacheAd()
        {
            
            Com.Chartboost.Sdk.Chartboost.CacheInterstitial("Default");
            
        }
    }

    /// <summary>
    /// Forwards each Unity banner callback to an event; the placement name and the banner view are
    /// not passed on.
    /// </summary>
    public class UnityBannerListener : Java.Lang.Throwable, Com.Unity3d.Services.Banners.IUnityBannerListener
    {
        public delegate void UnityBannerClickEvent();
        public event UnityBannerClickEvent UnityBannerClicked;
        public delegate void UnityBannerErrorEvent();
        public event UnityBannerErrorEvent UnityBannerError;
        public delegate void UnityBannerHideEvent();
        public event UnityBannerHideEvent UnityBannerHidden;
        public delegate void UnityBannerLoadedEvent();
        public event UnityBannerLoadedEvent UnityBannerLoaded;
        public delegate void UnityBannerShowEvent();
        public event UnityBannerShowEvent UnityBannerShown;
        public delegate void UnityBannerUnLoadedEvent();
        public event UnityBannerUnLoadedEvent UnityBannerUnloaded;

        public void OnUnityBannerClick(string p0)
        {
            UnityBannerClicked?.Invoke();
        }

        public void OnUnityBannerError(string p0)
        {
            UnityBannerError?.Invoke();
        }

        public void OnUnityBannerHide(string p0)
        {
            UnityBannerHidden?.Invoke();
        }

        public void OnUnityBannerLoaded(string p0, Android.Views.View p1)
        {
            UnityBannerLoaded?.Invoke();
        }

        public void OnUnityBannerShow(string p0)
        {
            UnityBannerShown?.Invoke();
        }

        public void OnUnityBannerUnloaded(string p0)
        {
            UnityBannerUnloaded?.Invoke();
        }
    }
    /// <summary>
    /// Forwards Unity monetization and show callbacks to events, passing every argument through.
    /// </summary>
    public class UnityMonetizationListener : Java.Lang.Throwable,
        Com.Unity3d.Services.Monetization.IUnityMonetizationListener,
        Com.Unity3d.Services.Monetization.Placementcontent.Ads.IShowAdListener
    {
        public delegate void UnityServicesErrorEvent(Com.Unity3d.Services.UnityServices.UnityServicesError p0,string p1);
        public event UnityServicesErrorEvent UnityServiceError;
        public delegate void UnityContentChangeEvent(string p0, Com.Unity3d.Services.Monetization.Placementcontent.Core.PlacementContent p1, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p2, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p3);
        public event UnityContentChangeEvent UnityContentChange;
        public delegate void UnityContentReadyEvent(string p0, Com.Unity3d.Services.Monetization.Placementcontent.Core.PlacementContent p1);
        public event UnityContentReadyEvent UnityContentReady;
        public delegate void UnityContentFinishedEvent(string p0, Com.Unity3d.Ads.UnityAds.FinishState p1);
        public event UnityContentFinishedEvent UnityContentFinished;
        public delegate void UnityContentStartedEvent(string p0);
        public event UnityContentStartedEvent UnityContentStarted;

        public void OnUnityServicesError(Com.Unity3d.Services.UnityServices.UnityServicesError p0, string p1)
        {
            UnityServiceError?.Invoke(p0,p1);
        }
        public void OnPlacementContentReady(string p0, Com.Unity3d.Services.Monetization.Placementcontent.Core.PlacementContent p1)
        {
            UnityContentReady?.Invoke(p0, p1);
        }

        public void OnPlacementContentStateChange(string p0, Com.Unity3d.Services.Monetization.Placementcontent.Core.PlacementContent p1, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p2, Com.Unity3d.Services.Monetization.UnityMonetization.PlacementContentState p3)
        {
            UnityContentChange?.Invoke(p0, p1, p2, p3);
        }

        public void OnAdFinished(string p0, Com.Unity3d.Ads.UnityAds.FinishState p1)
        {
            UnityContentFinished?.Invoke(p0, p1);
        }

        public void OnAdStarted(string p0)
        {
            if (UnityContentStarted == null) return;
            UnityContentStarted(p0);
        }
    }
    /// <summary>
    /// Forwards Unity Ads callbacks to events along with their arguments; each one is raised only
    /// when it has a subscriber.
    /// </summary>
    public class UnityAdsListener : Java.Lang.Throwable, Com.Unity3d.Ads.IUnityAdsListener
    {
        public delegate void UnityAdsErrorEvent(Com.Unity3d.Ads.UnityAds.UnityAdsError p0, string p1);
        public event UnityAdsErrorEvent UnityAdsError;
        public delegate void UnityAdsFinishedEvent(string p0, Com.Unity3d.Ads.UnityAds.FinishState p1);
        public event UnityAdsFinishedEvent UnityAdsFinished;
        public delegate void UnityAdsReadyEvent(string p0);
        public event UnityAdsReadyEvent UnityAdsReady;
        public delegate void UnityAdsStartEvent(string p0);
        public event UnityAdsStartEvent UnityAdsStart;

        public void OnUnityAdsError(Com.Unity3d.Ads.UnityAds.UnityAdsError p0, string p1)
        {
            UnityAdsError?.Invoke(p0, p1);
        }

        public void OnUnityAdsFinish(string p0, Com.Unity3d.Ads.UnityAds.FinishState p1)
        {
            UnityAdsFinished?.Invoke(p0, p1);
        }

        public void OnUnityAdsReady(string p0)
        {
            if (UnityAdsReady == null) return;
            UnityAdsReady(p0);
        }

        public void OnUnityAdsStart(string p0)
        {
            if (UnityAdsStart == null) return;
            UnityAdsStart(p0);
        }
    }
}
