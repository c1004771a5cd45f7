/*
 * Checks the screen manager's lifecycle through ProbeScene, which counts its load, unload and
 * input calls and can exit during its own Update. Content is loaded when a screen is added and
 * unloaded when it is removed. Only the top screen gets input, and a popup hides nothing while a
 * full screen hides all below it. An exiting screen stays through its transition off, and a screen
 * that disposes itself keeps running.
 */
using System;
using System.Linq;
using GameStateManagement;
using Microsoft.Xna.Framework;
using PRIROVEX.Peripherals;
using Xunit;
using zaldeZo.Scenes;

namespace Doodle.Tests
{
    [Collection("game")]
    public class ScreenManagerTests
    {
        class ProbeScene : Scene
        {
            public int Loads, Unloads, Inputs;
            public bool ExitOnUpdate;

            /// <summary>
            /// The popup flag and the transition-off time come from the constructor. The default
            /// time of zero lets ExitScreen take effect without a fade.
            /// </summary>
            public ProbeScene(bool popup = false, double offSeconds = 0)
            {
                IsPopup = popup;
                TransitionOffTime = TimeSpan.FromSeconds(offSeconds);
            }

            public override void LoadContent() => Loads++;
            public override void UnloadContent() => Unloads++;
            public override void HandleInput(InputHelper input) => Inputs++;

            public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
            {
                // Base Update runs first, so the screen's state is current before it asks to
                // leave.
                base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                if (ExitOnUpdate)
                    ExitScreen();
            }
        }

        readonly GameDriver game;

        public ScreenManagerTests(GameDriver game)
        {
            this.game = game;
        }

        [Fact]
        public void AddedScreensAreLoadedAndOwnedAndRemovedOnesUnloaded()
        {
            var screen = game.Show(new ProbeScene());

            Assert.Equal(1, screen.Loads);
            Assert.Same(game.Manager, screen.ScreenManager);
            Assert.Equal(PlayerIndex.One, screen.ControllingPlayer);
            // Show removed every other screen, so only this one remains.
            Assert.Equal(new Scene[] { screen }, game.Manager.GetScreens());

            game.Manager.RemoveScreen(screen);
            Assert.Equal(1, screen.Unloads);
            Assert.Empty(game.Manager.GetScreens());
        }

        [Fact]
        public void OnlyTheTopScreenGetsInputAndOnlyAFullScreenHidesTheOnesBelow()
        {
            var bottom = game.Show(new ProbeScene());
            var popup = new ProbeScene(popup: true);
            game.Manager.AddScreen(popup, null);
            // Reset because the 25 frames in Show already gave the bottom screen input.
            bottom.Inputs = 0;
            game.Frames(5);

            Assert.Equal(0, bottom.Inputs);
            // Five frames give the top screen five inputs, one per frame, and none reach the
            // screen below.
            Assert.Equal(5, popup.Inputs);
            Assert.Equal(ScreenState.Active, bottom.ScreenState);

            // A screen that is not a popup hides both the popup and the bottom screen.
            game.Manager.AddScreen(new ProbeScene(), null);
            game.Frames(3);
            Assert.Equal(ScreenState.Hidden, bottom.ScreenState);
            Assert.Equal(ScreenState.Hidden, popup.ScreenState);
        }

        [Fact]
        public void AnExitingScreenStaysUntilItsTransitionEndsAndMayLeaveDuringUpdate()
        {
            var bottom = game.Show(new ProbeScene());
            var fading = new ProbeScene(offSeconds: 0.5);
            game.Manager.AddScreen(fading, null);
            game.Frames(2);

            fading.ExitScreen();
            // With a 0.5-second fade, the screen is still listed in TransitionOff after 5 frames.
            // Forty more frames finish the fade, and the screen is removed and unloaded exactly
            // once.
            game.Frames(5);
            Assert.Contains(fading, game.Manager.GetScreens());
            Assert.Equal(ScreenState.TransitionOff, fading.ScreenState);
            game.Frames(40);
            Assert.DoesNotContain(fading, game.Manager.GetScreens());
            Assert.Equal(1, fading.Unloads);

            // Exiting during its first Update with no fade, the screen is gone within two frames,
            // and the bottom screen is Active again.
            var leaving = new ProbeScene { ExitOnUpdate = true };
            game.Manager.AddScreen(leaving, null);
            game.Frames(2);
            Assert.Equal(new Scene[] { bottom }, game.Manager.GetScreens());
            Assert.Equal(ScreenState.Active, bottom.ScreenState);
        }

        [Fact]
        public void AScreenDisposingItselfLeavesTheManagerRunning()
        {
            var screen = game.Show(new ProbeScene());
            // Disposing the screen neither unloads nor removes it. It stays Active and keeps
            // getting input every frame.
            screen.Dispose();
            game.Frames(3);

            Assert.Equal(0, screen.Unloads);
            Assert.Equal(ScreenState.Active, screen.ScreenState);
            Assert.True(screen.Inputs >= 3);
        }
    }
}
