/*
 * Checks the ad rules: a rewarded video, the hour-long pause it starts, Unity listener dispatch,
 * and how often interstitials appear. The constructor clears saves, creates a fresh Activity1 and
 * creates the reward ads, so no test depends on the one before it. AdsShown measures what the user
 * would see by counting "[ads]" markers written to the console while an action runs.
 */
using System;
using System.IO;
using System.Threading;
using Ads;
using dj.GAndroid;
using PRIROVEX.Storage;
using Xunit;

namespace Doodle.Tests
{
    /// <summary>
    /// The ad rules, with the ad networks started as Activity1 starts them.
    /// </summary>
    [Collection("game")]
    public class AdWrapperTests
    {
        public AdWrapperTests(GameDriver game)
        {
            GameDriver.ClearSaves();
            Activity1.mInstance = new Activity1();
            AdWrapper.CreateRewardAds();
        }

        /// <summary>
        /// Redirects the console into a buffer, runs the action and counts each "[ads]" marker as
        /// one ad. For example, "x[ads]y[ads]" splits into three pieces, which gives 2.
        /// </summary>
        static int AdsShown(Action offer)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                offer();
            }
            finally
            {
                // This is restored in finally, so an exception in the action cannot leave later
                // output going to the buffer.
                Console.SetOut(console);
            }
            return output.ToString().Split("[ads]").Length - 1;
        }

        [Fact]
        public void ACompletedRewardVideoPausesAdsForAnHourAndIsNotReportedInterrupted()
        {
            Assert.False(AdWrapper.isAdPaused());

            // One rewarded video is expected to print exactly one marker.
            Assert.Equal(1, AdsShown(() => AdWrapper.ShowRewardAd(7)));

            Assert.Equal(7, AdWrapper.UnlockIndex);
            Assert.True(AdWrapper.isAdPaused());
            Assert.False(AdWrapper.RewardSkipped());
            Assert.False(AdWrapper.hasRewardAdError());
            // The pause should end about an hour from now. The 59–60 minute range allows for the
            // time that passed since it was set.
            TimeSpan left = DataStore.GetAdsPauseTime() - DateTime.Now;
            Assert.InRange(left.TotalMinutes, 59, 60);

            // Moving the pause end one second into the past ends the pause, so isAdPaused compares
            // the stored time with the current time.
            DataStore.SetAdPauseTime(DateTime.Now.AddSeconds(-1));
            Assert.False(AdWrapper.isAdPaused());
        }

        [Fact]
        public void AVideoClosedEarlyAfterACompletedOneIsReportedInterrupted()
        {
            AdWrapper.ShowRewardAd(7);
            // Replays a start followed by an early close through the listener. This marks the
            // reward as skipped, and the next ShowRewardAd clears the mark.
            var listener = AdWrapper.rewardVid.RewardedVideoAdListener;
            listener.OnRewardedVideoStarted();
            listener.OnRewardedVideoAdClosed();
            Assert.True(AdWrapper.RewardSkipped());

            AdWrapper.ShowRewardAd(7);
            Assert.False(AdWrapper.RewardSkipped());
        }

        [Fact]
        public void UnityReadyAndStartReachTheirOwnHandlersWhateverElseIsAttached()
        {
            // A listener that has only an error handler attached must still accept ready and start
            // calls without failing.
            var errorOnly = new UnityAdsListener();
            errorOnly.UnityAdsError += (error, zone) => { };
            errorOnly.OnUnityAdsReady("video");
            errorOnly.OnUnityAdsStart("video");

            var calls = 0;
            var readyOnly = new UnityAdsListener();
            readyOnly.UnityAdsReady += zone => calls++;
            readyOnly.UnityAdsStart += zone => calls++;
            readyOnly.OnUnityAdsReady("video");
            readyOnly.OnUnityAdsStart("video");
            Assert.Equal(2, calls);
        }

        [Fact]
        public void AfterAWinAboutOneOfferInFourShowsAnInterstitialAndNoneWhileAdsArePaused()
        {
            // The networks are started before the interstitial is created, as Activity1 does.
            XChartBoostWrapper.init(Activity1.SharedActivity);
            XUnityWrapper.Init();
            xApplovinWrapper.init();
            AdWrapper.CreateInterstitialAd(Activity1.SharedActivity.ApplicationContext);

            int shown = AdsShown(() =>
            {
                // Makes 400 offers 2 ms apart. At roughly one in four, about 100 should show, and
                // 50–150 allows for the random spread.
                for (int i = 0; i < 400; i++)
                {
                    AdWrapper.DisplayInterstitialAdvert();
                    Thread.Sleep(2);
                }
            });
            Assert.InRange(shown, 50, 150);

            // Once the pause is set, none of the 100 offers may show an ad.
            AdWrapper.SetPauseAdsTime();
            shown = AdsShown(() =>
            {
                for (int i = 0; i < 100; i++)
                {
                    AdWrapper.DisplayInterstitialAdvert();
                    Thread.Sleep(2);
                }
            });
            Assert.Equal(0, shown);
        }
    }
}
