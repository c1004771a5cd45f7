/*
 * Keeps one static Audience Network interstitial. init builds it from the trimmed placement id and
 * starts a load. Callers then poll HasInterstitial before ShowIAD. init must run first, because
 * every other method dereferences interstitialAd.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

using Com.Facebook.Ads;
using Com.Facebook;

namespace AdMob
{
	public class XFanWrapper
	{
		static InterstitialAd interstitialAd;

		
		public static string In_ID = "YOUR_PLACEMENT_ID";
		static string HASH_ID = "YOUR_HASH_FACEBOOK_ID";

		public static void init (Android.Content.Context p)
		{
			
			// Trim removes stray whitespace around the placement id before the SDK sees it.
			interstitialAd = new InterstitialAd (p, In_ID.Trim());
			GetInterstitial();
		}

		public static void GetInterstitial ()
		{

			interstitialAd.LoadAd();
		} 

		public static bool HasInterstitial ()
		{

			return interstitialAd.IsAdLoaded ;
		} 

		public static void ShowIAD ()
		{
			interstitialAd.Show ();
		} 
	}
}
