// Stand-in for LeadBolt's AppTracker: a module is cached at once when asked for; showing a cached
// one prints a line and empties its place.
using System;
using System.Collections.Generic;
using Android.Content;

namespace AppTrackerXamarin
{
    public static class AppTracker
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        public static string Framework { get; set; }

        public static void StartSession(Context context, string apiKey, bool autoCache) { }

        public static void LoadModuleToCache(Context context, string location) => cached.Add(location);

        public static bool IsAdReady(string location) => cached.Contains(location);

        public static void LoadModule(Context context, string location)
        {
            if (cached.Remove(location))
                Console.WriteLine("[ads] LeadBolt " + location + " shown");
        }
    }
}
