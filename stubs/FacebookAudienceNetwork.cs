// Stand-in for Facebook Audience Network: an interstitial loads at once; showing it prints a line.
using System;
using Android.Content;

namespace Com.Facebook.Ads
{
    public class InterstitialAd
    {
        public InterstitialAd(Context context, string placementId) { }

        public bool IsAdLoaded { get; private set; }

        public void LoadAd() => IsAdLoaded = true;

        public void Show()
        {
            if (!IsAdLoaded)
                return;
            IsAdLoaded = false;
            Console.WriteLine("[ads] Facebook interstitial shown");
        }
    }
}
