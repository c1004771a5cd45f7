/*
 * Clicks the menu buttons by their screen positions and checks that HowTo and StageSelect open on
 * top. Each test also returns to the Menu, through HowTo's own back button or the Escape key.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;
using zaldeZo.Scenes;
using zaldeZo.Scenes.Menus;

namespace Doodle.Tests
{
    [Collection("game")]
    public class MenuTests
    {
        readonly GameDriver game;

        public MenuTests(GameDriver game)
        {
            this.game = game;
        }

        [Fact]
        public void HowToPlayOpensFromTheMenuAndItsBackButtonReturns()
        {
            game.Show(new Menu());

            // Click runs 25 frames after the press and release, so the new screen is already on
            // top when the test checks.
            game.Click(250, 527);
            Assert.IsType<HowTo>(game.Top);

            game.Click(250, 707);
            Assert.IsType<Menu>(game.Top);
        }

        [Fact]
        public void PlayOpensTheStageSelectAndEscapeComesBack()
        {
            game.Show(new Menu());

            game.Click(250, 427);
            Assert.IsType<StageSelect>(game.Top);

            game.PressKey(Keys.Escape);
            Assert.IsType<Menu>(game.Top);
        }
    }
}
