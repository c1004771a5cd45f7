/*
 * Launcher activity that starts the game and layers a banner ad over its view. It also sets up the
 * ad wrappers. OnCreate stores the instance in mInstance before the wrappers run, so
 * SharedActivity is valid inside them. The lifecycle overrides forward pause, resume and destroy
 * to the banner, and resume reapplies the immersive flags.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Microsoft.Xna.Framework;
using Ads;
using zaldeZo;
using Android.Gms.Ads;
using Android.Widget;

namespace dj.GAndroid
{
	/// <summary>
	/// Keyboard, orientation and screen-size changes are listed as handled, so these changes do not
	/// recreate the activity and rerun OnCreate. SingleTop reuses an instance already at the top of
	/// the task.
	/// </summary>
	[global::Android.App.ActivityAttribute(Label = "Doodle\nConnect Dots",MainLauncher = true, NoHistory = false, Icon = "@drawable/icon", Theme = "@style/Theme.Splash", AlwaysRetainTaskState = true, LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class Activity1 : Microsoft.Xna.Framework.AndroidGameActivity
    {
        /// <summary>
        /// Null until OnCreate runs, and each OnCreate replaces it.
        /// </summary>
        public static Activity1 mInstance;
        private AdView adView;
        public FrameLayout frameLayout;

        public static Activity1 SharedActivity
        {
            get
            {
                return mInstance;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);

			MobileAds.Initialize(this);
            // Must be set before XUnityWrapper.Init below, which hands SharedActivity to UnityAds.
            mInstance = this;

            adView = AdWrapper.ConstructStandardBanner(this, AdSize.SmartBanner);
            AdWrapper.CustomBannerBuild(adView);

            // A vertical layout with top gravity pins the banner to the top edge of the screen.
            LinearLayout bannerLayout = new LinearLayout(this);
            bannerLayout.Orientation = Orientation.Vertical;
            bannerLayout.SetGravity(GravityFlags.Top);
            bannerLayout.AddView(adView);

            DisplayMetrics metrics = Resources.DisplayMetrics;
            // The game is sized from the display's pixel width and height.
            var game = new Game1(metrics.WidthPixels, metrics.HeightPixels);
           
            game.Run();

                     
            this.frameLayout = new FrameLayout(this);

            // The game's view is added first, so the banner layout added next is drawn above it
            // inside the FrameLayout.
            this.frameLayout.AddView((View)game.Services.GetService(typeof(View)));

     
            this.frameLayout.AddView(bannerLayout);

            this.SetContentView(this.frameLayout);           
            // Must come after frameLayout is created, since SetImmersiveMode reads and writes its
            // flags.
            this.SetImmersiveMode();

            XChartBoostWrapper.init(this);
            XUnityWrapper.Init();
            xApplovinWrapper.init();            
            AdWrapper.CreateInterstitialAd(ApplicationContext);
            AdWrapper.CreateRewardAds();
            
        }

        void SetImmersiveMode()
        {
            // Each flag is OR-ed onto the current value, so flags already set on the view are
            // kept.
            int uiOptions = (int)frameLayout.SystemUiVisibility;
            uiOptions |= (int)SystemUiFlags.LowProfile;
            uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
            uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
            uiOptions |= (int)SystemUiFlags.Immersive;

            frameLayout.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The immersive flags are reapplied on every resume, not only once in OnCreate.
            SetImmersiveMode();
            if (adView != null)
            {
                adView.Resume();
            }
        }

        protected override void OnPause()
        {
            // The banner is paused before base.OnPause. OnDestroy likewise destroys it before
            // calling the base.
            if (adView != null)
            {
                adView.Pause();
            }
            base.OnPause();
        }
        
        protected override void OnDestroy()
        {
            if (adView != null)
            {
                adView.Destroy();
            }
            base.OnDestroy();
        }
        private object _lock = new object();

    }
}
