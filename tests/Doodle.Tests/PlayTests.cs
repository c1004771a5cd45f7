using Microsoft.Xna.Framework;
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

        void SwipeLeft()
        {
            game.Drag(new Vector2(400, 720), new Vector2(300, 720), new Vector2(200, 720), new Vector2(100, 720));
            game.Frames(60);
        }

        [Fact]
        public void ALevelPickedOnStageOneIsPlayedAndTheNextLevelSlidesIn()
        {
            game.Show(new StageSelect(1));
            game.Click(82, 270);
            Assert.IsType<PlayScene>(game.Top);

            game.Drag(Levels.Solution(1));
            Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(1));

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
            SwipeLeft();
            game.Click(82, 270);
            Assert.IsType<StageSelect>(game.Top);

            DoodleData.SaveWorldStatus(2, WorldStatus.Available);
            DoodleData.SaveWorldStatus(3, WorldStatus.Available);
            game.Show(new StageSelect(1));
            SwipeLeft();
            SwipeLeft();
            game.Click(82, 270);
            Assert.IsType<StageSelect>(game.Top);

            game.Show(new StageSelect(1));
            SwipeLeft();
            game.Click(82, 270);
            Assert.IsType<PlayScene>(game.Top);
            game.Drag(Levels.Solution(21));
            Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(21));
        }

        [Fact]
        public void WinningTheLastLevelShowsTheEndScreenAndBackLeadsToTheMenu()
        {
            game.Show(new PlayScene(160));
            game.Drag(Levels.Solution(160));
            game.Frames(60);
            Assert.IsType<GameEndedScreen>(game.Top);

            game.PressKey(Keys.Escape);
            Assert.IsType<Menu>(game.Top);
        }
    }
}
