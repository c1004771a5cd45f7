/*
 * Stores the activity passed to Init so showAd can play the Unity Ads "video" placement. isWorking
 * asks the SDK directly, while hasInterstitial only returns an internal flag that starts false.
 */
namespace AdMob
{
    public static class XUnityWrapper
    {
        private static Android.App.Activity mContext;
        static internal bool isInterstitialReady=false;
		static public string Unity_gameID = "YOUR_UNITY_ADS_GAME_ID";

        public static void Init(Android.App.Activity Context)
        {
			mContext = Context;
        }

        public static bool isWorking()
        {
			return Com.Unity3d.Ads.UnityAds.IsReady;
        }

        public static bool hasInterstitial()
        {
            return isInterstitialReady;
        }

        public static void showAd()
        {
            // Uses the stored activity, so Init must have been called first.
            Com.Unity3d.Ads.UnityAds.Show(mContext, "video");
        }

    }
}
