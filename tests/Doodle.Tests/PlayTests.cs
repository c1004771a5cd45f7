/*
 * Plays through the game as a player would: tapping stage select buttons, dragging along solution
 * paths, swiping between stage pages and reaching the end screen. The constructor clears saves and
 * makes world 1 available so the first stage opens. Drags and clicks go to the top screen through
 * GameDriver, and runs of frames let transitions finish before each check.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PRIROVEX.Storage;
using Xunit;
using zaldeZo.Gui.join.LevelManagement;
using zaldeZo.Scenes;
using zaldeZo.Scenes.Menus;

namespace Doodle.Tests
{
    /// <summary>
    /// The game loop as a player goes through it: stage select, level, next level, end screen.
    /// </summary>
    [Collection("game")]
    public class PlayTests
    {
        readonly GameDriver game;

        public PlayTests(GameDriver game)
        {
            this.game = game;
            GameDriver.ClearSaves();
            DoodleData.SaveWorldStatus(1, WorldStatus.Available);
        }

        /// <summary>
        /// Drags left along y = 720 from x = 400 to x = 100, then runs 60 frames to let the pages
        /// settle. Each call moves stage select one page on.
        /// </summary>
        void SwipeLeft()
        {
            game.Drag(new Vector2(400, 720), new Vector2(300, 720), new Vector2(200, 720), new Vector2(100, 720));
            game.Frames(60);
        }

        [Fact]
        public void ALevelPickedOnStageOneIsPlayedAndTheNextLevelSlidesIn()
        {
            game.Show(new StageSelect(1));
            // (82, 270) is the first level button on the visible stage page.
            game.Click(82, 270);
            Assert.IsType<PlayScene>(game.Top);

            game.Drag(Levels.Solution(1));
            Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(1));

            // Ninety frames let the next level slide in before its solution is drawn.
            game.Frames(90);
            game.Drag(Levels.Solution(2));
            Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(2));

            game.PressKey(Keys.Escape);
            Assert.IsType<StageSelect>(game.Top);
        }

        [Fact]
        public void TheHelpButtonPlaysTheSolutionAndThePlayerStillSolvesTheLevel()
        {
            game.Show(new PlayScene(1));
            // The help button plays the solution. After 900 frames level 1 must still be NotDone,
            // so the demonstration never counts as a win.
            game.Click(425, 141);
            game.Frames(900);
            Assert.Equal(LevelStatus.NotDone, DoodleData.GetStatusForLevel(1));

            game.Drag(Levels.Solution(1));
            Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(1));
            Assert.Equal(LevelStatus.NotDone, DoodleData.GetStatusForLevel(2));
        }

        [Fact]
        public void StageTwoOpensOnlyOnceItIsAvailableAndTheTrialKeepsStageThreeLocked()
        {
            game.Show(new StageSelect(1));
            // World 2 is still locked here, so the tap leaves stage select on top.
            SwipeLeft();
            game.Click(82, 270);
            Assert.IsType<StageSelect>(game.Top);

            DoodleData.SaveWorldStatus(2, WorldStatus.Available);
            DoodleData.SaveWorldStatus(3, WorldStatus.Available);
            game.Show(new StageSelect(1));
            // World 3 is available but two swipes away, and the tap still stays on stage select,
            // because the trial keeps the third stage locked.
            SwipeLeft();
            SwipeLeft();
            game.Click(82, 270);
            Assert.IsType<StageSelect>(game.Top);

            game.Show(new StageSelect(1));
            SwipeLeft();
            game.Click(82, 270);
            Assert.IsType<PlayScene>(game.Top);
            // Level 21 is the first level on the second stage's page.
            game.Drag(Levels.Solution(21));
            Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(21));
        }

        [Fact]
        public void WinningTheLastLevelOfAStageWhoseNextIsLockedSwitchesOnceToTheStageSelect()
        {
            game.Show(new PlayScene(20));
            game.Drag(Levels.Solution(20));

            // Collects every ScreenSwitch seen over 90 frames into a set. Exactly one means the
            // win switched screens once, not on every frame.
            var switches = new HashSet<Scene>();
            for (int i = 0; i < 90; i++)
            {
                game.Frames(1);
                switches.UnionWith(game.Manager.GetScreens().OfType<ScreenSwitch>());
            }
            Assert.Single(switches);
            Assert.IsType<StageSelect>(game.Top);
        }

        [Fact]
        public void WinningTheLastLevelShowsTheEndScreenAndBackLeadsToTheMenu()
        {
            game.Show(new PlayScene(160));
            game.Drag(Levels.Solution(160));
            game.Frames(60);
            Assert.IsType<GameEndedScreen>(game.Top);

            game.Frames(30);
            GraphicsDevice device = game.Manager.GraphicsDevice;
            // Renders the end screen offscreen and counts the pixels that equal one of
            // Constant.Maincolors. More than half must match.
            using (var target = new RenderTarget2D(device, 480, 800))
            {
                device.SetRenderTarget(target);
                game.Top.Draw(new GameTime());
                device.SetRenderTarget(null);
                var pixels = new Color[480 * 800];
                target.GetData(pixels);
                Assert.True(pixels.Count(Constant.Maincolors.Contains) > pixels.Length / 2, "the end screen is not tinted");
            }

            game.PressKey(Keys.Escape);
            Assert.IsType<Menu>(game.Top);
        }
    }
}
