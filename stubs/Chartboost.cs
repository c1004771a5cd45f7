// Stand-in for the Chartboost SDK: an interstitial is cached at once when asked for; showing it
// prints a line and, with auto caching on, caches the next one.
using System;
using System.Collections.Generic;
using Android.App;

namespace Com.Chartboost.Sdk
{
    public static class Chartboost
    {
        public enum CBFramework { CBFrameworkOther }

        static readonly HashSet<string> cached = new HashSet<string>();

        public static bool AutoCacheAds { get; set; }

        public static void StartWithAppId(Activity activity, string appId, string appSignature) { }

        public static void CacheInterstitial(string location) => cached.Add(location);

        public static bool HasInterstitial(string location) => cached.Contains(location);

        public static void ShowInterstitial(string location)
        {
            if (!cached.Remove(location))
                return;
            Console.WriteLine("[ads] Chartboost interstitial shown");
            if (AutoCacheAds)
                CacheInterstitial(location);
        }
    }
}
