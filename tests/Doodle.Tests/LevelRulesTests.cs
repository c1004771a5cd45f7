/*
 * Plays levels through a LevelManager fed directly with mouse drags, without a PlayScene, and
 * checks the play state and the saved level and world status. Play builds and loads a manager,
 * then drags along either the given cells or the level's stored solution. The cells are turned
 * into screen centres by Levels from the game's own grid. Saves are cleared per test so results do
 * not carry over.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PRIROVEX.Storage;
using Xunit;
using zaldeZo.Gui.join.LevelManagement;
using zaldeZo.Gui.join.LevelManagement.LevelItems;

namespace Doodle.Tests
{
    /// <summary>
    /// The rules of one level, played through LevelManager as PlayScene hands it the input.
    /// </summary>
    [Collection("game")]
    public class LevelRulesTests
    {
        /// <summary>
        /// A path on level 1 that wins but earns WellDone rather than Perfect.
        /// </summary>
        static readonly (int, int)[] LevelOneGood = { (1, 1), (1, 0), (2, 0), (2, 1), (2, 2), (1, 2), (0, 2) };

        readonly GameDriver game;
        readonly ContentManager content;

        public LevelRulesTests(GameDriver game)
        {
            this.game = game;
            content = new ContentManager(game.Game.Services, "Content");
            GameDriver.ClearSaves();
        }

        LevelManager Play(int level, params (int, int)[] cells)
        {
            var manager = new LevelManager(level);
            manager.LoadContent(game.Manager, content);
            // If no cells are given, the drag follows the level's stored solution path.
            game.Drag(manager.HandleInput, cells.Length > 0 ? Levels.Points(level, cells) : Levels.Solution(level));
            game.Frames(1);
            return manager;
        }

        [Fact]
        public void EveryLevelIsSolvedPerfectlyByItsOwnPath()
        {
            // The level order must hold 160 levels, and each must be won perfectly by its own
            // path.
            Assert.Equal(160, LevelStrings.GetLevelOrder().Levels.Count);
            for (int level = 1; level <= 160; level++)
            {
                LevelManager manager = Play(level);
                Assert.True(manager.GameState == GameState.IWin, "level " + level + " is not won by its path");
                Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(level));
            }
        }

        [Fact]
        public void AWallBlocksTheMoveAndLiftingOnTheTokenAloneIsNoLoss()
        {
            // The drag from (1, 1) into (2, 1) is stopped by a wall. The release then falls back
            // on the start cell and leaves the level in play, not lost.
            LevelManager manager = Play(1, (1, 1), (2, 1));

            Assert.Equal(GameState.IPlay, manager.GameState);
        }

        [Fact]
        public void ReenteringACellOrLiftingEarlyLosesAndTheLevelStartsAgain()
        {
            // The path goes back into (0, 1), which loses, and the path turns red.
            LevelManager manager = Play(1, (1, 1), (0, 1), (0, 0), (0, 1));
            Assert.Equal(GameState.ILoose, manager.GameState);
            Assert.Equal(Constant.RedColor, Constant.PathColor(manager.GameState));

            // After 500 ms the level is still lost. After another 500 ms it has restarted, so the
            // restart comes between those two points.
            manager.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(500)));
            Assert.Equal(GameState.ILoose, manager.GameState);
            manager.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(500)));
            Assert.Equal(GameState.IPlay, manager.GameState);

            // Lifting after a single step also loses, and no status is saved for the level.
            manager = Play(1, (1, 1), (0, 1));
            Assert.Equal(GameState.ILoose, manager.GameState);
            Assert.Equal(LevelStatus.NotDone, DoodleData.GetStatusForLevel(1));
        }

        [Fact]
        public void AllStarsWinGreatWhenEveryCellIsCoveredElseGoodAndTheBestResultStays()
        {
            Assert.Equal(GameState.IWin, Play(1, LevelOneGood).GameState);
            Assert.Equal(LevelStatus.WellDone, DoodleData.GetStatusForLevel(1));

            // The stored solution raises the status to Perfect. Replaying the lesser path
            // afterwards keeps Perfect, so only the best result is stored.
            Play(1);
            Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(1));

            Play(1, LevelOneGood);
            Assert.Equal(LevelStatus.Perfect, DoodleData.GetStatusForLevel(1));
        }

        [Fact]
        public void FinishingEveryLevelOfAStageOpensTheNext()
        {
            // With levels 1–18 done, winning level 20 still leaves world 2 locked. Winning level
            // 19 then unlocks world 2, but not world 3.
            for (int level = 1; level <= 18; level++)
                DoodleData.SaveScoreForLevel(level, LevelStatus.WellDone);

            Play(20);
            Assert.Equal(WorldStatus.Locked, DoodleData.GetWorldStatus(2));

            Play(19);
            Assert.Equal(WorldStatus.Available, DoodleData.GetWorldStatus(2));
            Assert.Equal(WorldStatus.Locked, DoodleData.GetWorldStatus(3));
        }
    }
}
