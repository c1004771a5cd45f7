/*
 * A portrait, single-task activity whose only job is to show one AdMob interstitial. OnCreate gets
 * the ad from AdWrapper and attaches an AdMobListenter that shows the ad once it has loaded. The
 * listener finishes the activity when the ad closes or fails to load. The ad is then handed to
 * AdWrapper.CustomBuild.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Gms.Ads;
using Android.Util;



namespace Ads
{
	[Activity (Label = "My Activity", Theme = "@style/Theme.NoTitleBar", Icon = "@drawable/icon", ScreenOrientation=ScreenOrientation.Portrait, LaunchMode=LaunchMode.SingleTask, ConfigurationChanges=ConfigChanges.Orientation|ConfigChanges.KeyboardHidden|ConfigChanges.Keyboard|ConfigChanges.ScreenSize)]			
	public class IAdActivity : Activity
	{
		InterstitialAd FinalAd;

		protected override void OnCreate (Bundle bundle)
		{
			
			base.OnCreate (bundle);

			FinalAd = AdWrapper.RequestInterstitialAd(this);
			AdMobListenter l = new AdMobListenter ();
			
			 l.AdLoaded += () => {
				// The handler checks IsLoaded again before Show, so Show only runs on an ad that
				// reports itself loaded.
				if(FinalAd.IsLoaded)
					FinalAd.Show();
	        };
	        l.AdOpened += () => {
	        };
	        l.AdClosed += () => {
	            Finish();
	        };
	        l.AdFailedToLoad += () => {
				Finish();
	        };
	        l.AdLeftApplication += () => {
	        };

			// The listener is attached before CustomBuild, so any event that call raises already
			// reaches these handlers.
			FinalAd.AdListener = l;
			AdWrapper.CustomBuild(FinalAd);
			
		}
	}	
}
