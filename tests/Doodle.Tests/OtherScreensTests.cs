/*
 * Puts each screen on the manager with GameDriver.Show, presses its buttons by click or Back, and
 * checks which screen ends on top and what was saved. The constructor clears saves and sets up a
 * fresh Activity1 and reward ads, because several screens play a reward video. The offer pages are
 * also loaded and drawn straight into the shared sprite batch.
 */
using Ads;
using dj.GAndroid;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Storage;
using Tool;
using Xunit;
using zaldeZo.Gui.Layout;
using zaldeZo.Scenes;
using zaldeZo.Scenes.Menus;

namespace Doodle.Tests
{
    /// <summary>
    /// The screens that nothing in the game opens yet, each put on the screen manager and driven
    /// through its buttons.
    /// </summary>
    [Collection("game")]
    public class OtherScreensTests
    {
        readonly GameDriver game;

        public OtherScreensTests(GameDriver game)
        {
            this.game = game;
            GameDriver.ClearSaves();
            Activity1.mInstance = new Activity1();
            AdWrapper.CreateRewardAds();
        }

        [Fact]
        public void UnlockRewardShowsTheVideoOnTheFirstTapAndOpensTheLevelOnTheSecond()
        {
            game.Show(new UnlockReward(5));

            // The first tap plays the reward video for level 5 and starts the ad pause, but stays
            // on this screen. The second tap opens the level.
            game.Click(250, 507);
            Assert.Equal(5, AdWrapper.UnlockIndex);
            Assert.True(AdWrapper.isAdPaused());
            Assert.IsType<UnlockReward>(game.Top);

            game.Click(250, 507);
            Assert.IsType<PlayScene>(game.Top);
        }

        [Fact]
        public void ThePauseScreensPlayTheVideoAndTheirBackButtonsLeadBack()
        {
            game.Show(new PausePane(3));
            // The button at y = 607 plays the video. The one at 707 then goes to the level.
            game.Click(250, 607);
            Assert.True(AdWrapper.isAdPaused());
            game.Click(250, 707);
            Assert.IsType<PlayScene>(game.Top);

            game.Show(new PauseReward());
            game.Click(250, 707);
            Assert.IsType<Menu>(game.Top);
        }

        [Fact]
        public void WinScreenGoesOnToTheNextLevelAndGameOverGivesTheLevelBack()
        {
            game.Show(new WinScreen(4));
            game.Click(240, 400);
            Assert.IsType<PlayScene>(game.Top);

            var level = (PlayScene)game.Top;
            // A game over screen is pushed over the level. After 60 frames it has left, and the
            // same PlayScene instance is on top again.
            game.Manager.AddScreen(new GameOverScreen(level, "Crossing is not allowed", 4), null);
            Assert.IsType<GameOverScreen>(game.Top);
            game.Frames(60);
            Assert.Same(level, game.Top);

            game.Manager.AddScreen(new GameOverScreen(level, "Crossing is not allowed", 4), null);
            game.Frames(2);
            // Pressing Back on the game over screen starts the level over as a new PlayScene
            // instead of uncovering the old one.
            game.PressBack();
            Assert.IsType<PlayScene>(game.Top);
            Assert.NotSame(level, game.Top);
        }

        [Fact]
        public void RatingIsSavedAndLeadsBackToTheLevelOrTheMenu()
        {
            game.Show(new Give5StarsScreen(null));
            // With no level given, rating saves the evaluation flag and leads to the Menu once 120
            // frames have passed.
            game.Click(320, 475);
            game.Frames(120);
            Assert.True(DataStore.HasGiveEvaluation());
            Assert.IsType<Menu>(game.Top);

            game.Show(new Give5StarsScreen(2));
            // With level 2 given, Back leads to a PlayScene instead.
            game.PressBack();
            Assert.IsType<PlayScene>(game.Top);
        }

        [Fact]
        public void TheOfferScreensDrawAndBackLeadsToTheMenuWithTheTrialKept()
        {
            game.Show(new TrialEndedScreen());
            game.Click(240, 500);
            Assert.IsType<TrialEndedScreen>(game.Top);
            game.PressBack();
            Assert.IsType<Menu>(game.Top);

            game.Show(new OtherAppsScreen());
            game.PressBack();
            Assert.IsType<Menu>(game.Top);

            var content = new ContentManager(game.Game.Services, "Content");
            var upgrade = new UpgradePage();
            var otherApps = new OtherAppsPage();
            upgrade.LoadContent(content);
            otherApps.LoadContent(content);
            var tap = new InputState();
            // A tap gesture at (230, 700) built by hand is fed to UpgradePage. The trial flag must
            // still be set afterwards.
            tap.Gestures.Add(new GestureSample(GestureType.Tap, default, new Vector2(230, 700), Vector2.Zero, Vector2.Zero, Vector2.Zero));
            upgrade.HandleInput(tap);
            // The pages draw into the shared sprite batch, so Begin and End must wrap their Draw
            // calls.
            game.Manager.SpriteBatch.Begin();
            upgrade.Draw(game.Manager.SpriteBatch);
            otherApps.Draw(game.Manager.SpriteBatch);
            game.Manager.SpriteBatch.End();
            Assert.True(TrialUtils.IsTrial);
        }

        [Fact]
        public void TheBackgroundScreenStaysActiveUnderTheMenu()
        {
            var background = game.Show(new BackgroundScreen());
            game.Manager.AddScreen(new Menu(), null);
            game.Frames(40);

            // The background screen must stay Active after 40 frames under the Menu, not become
            // Hidden.
            Assert.Equal(ScreenState.Active, background.ScreenState);
            Assert.IsType<Menu>(game.Top);
        }
    }
}
