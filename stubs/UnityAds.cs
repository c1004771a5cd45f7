// Stand-in for Unity Ads: on Initialize every placement is ready at once; showing one prints a
// line, reports it started and completed, and makes it ready again.
using System;
using System.Collections.Generic;
using Android.App;

namespace Com.Unity3d.Ads
{
    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsStart(string placementId);
        void OnUnityAdsFinish(string placementId, UnityAds.FinishState result);
        void OnUnityAdsError(UnityAds.UnityAdsError error, string message);
    }

    public static class UnityAds
    {
        public enum FinishState { Error, Skipped, Completed }

        public enum UnityAdsError { NotInitialized, InitializeFailed, ShowError }

        static readonly string[] placements = { "video", "rewardedVideo" };
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        static readonly HashSet<string> ready = new HashSet<string>();

        public static bool IsReady => ready.Count > 0;

        public static void AddListener(IUnityAdsListener listener) => listeners.Add(listener);

        /// <summary>
        /// Ignores gameId and testMode in this stub and makes both placements ready at once,
        /// calling OnUnityAdsReady synchronously; the real SDK readies placements later, after
        /// contacting its servers.
        /// </summary>
        public static void Initialize(Activity activity, string gameId, bool testMode)
        {
            foreach (string placement in placements)
                MakeReady(placement);
        }

        public static void Show(Activity activity, string placementId)
        {
            if (!ready.Remove(placementId))
                return;
            Console.WriteLine("[ads] Unity Ads " + placementId + " shown");
            foreach (IUnityAdsListener listener in listeners.ToArray())
                listener.OnUnityAdsStart(placementId);
            // Always Completed in this stub; the real SDK reports Skipped or Error when the viewer
            // skips or playback fails.
            foreach (IUnityAdsListener listener in listeners.ToArray())
                listener.OnUnityAdsFinish(placementId, FinishState.Completed);
            MakeReady(placementId);
        }

        static void MakeReady(string placementId)
        {
            ready.Add(placementId);
            foreach (IUnityAdsListener listener in listeners.ToArray())
                listener.OnUnityAdsReady(placementId);
        }
    }
}

namespace Com.Unity3d.Services
{
    public static class UnityServices
    {
        public enum UnityServicesError { InvalidArgument, InitSanityCheckFail }
    }
}

namespace Com.Unity3d.Services.Banners
{
    public interface IUnityBannerListener
    {
    }

    public static class UnityBanners
    {
        public static IUnityBannerListener BannerListener { get; set; }
    }
}

namespace Com.Unity3d.Services.Monetization.Placementcontent.Core
{
    public class PlacementContent
    {
    }
}

namespace Com.Unity3d.Services.Monetization.Placementcontent.Ads
{
    public interface IShowAdListener
    {
    }
}

namespace Com.Unity3d.Services.Monetization
{
    public interface IUnityMonetizationListener
    {
    }

    public static class UnityMonetization
    {
        public enum PlacementContentState { Ready, NotAvailable, Disabled, Waiting, NoFill }

        public static IUnityMonetizationListener Listener { get; private set; }

        public static void Initialize(Activity activity, string gameId, IUnityMonetizationListener listener, bool testMode) => Listener = listener;
    }
}
