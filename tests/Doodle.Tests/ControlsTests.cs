/*
 * Tests Button and ScrollViewManager with input built by hand: game.Mouse supplies a mouse state,
 * and Finger supplies a touch collection reported as the current touch state. ProbePage records
 * the rectangle it is moved to, so page positions can be checked without drawing.
 */
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Peripherals;
using Xunit;
using zaldeZo.Gui;
using zaldeZo.Gui.Layout;

namespace Doodle.Tests
{
    /// <summary>
    /// The controls the screens are built from, driven by a finger or the mouse.
    /// </summary>
    [Collection("game")]
    public class ControlsTests
    {
        class ProbePage : ScrollView
        {
            public Rectangle At;

            /// <summary>
            /// The manager places a page through this override, so At always holds its latest
            /// rectangle.
            /// </summary>
            public override void UpdatePosition(Rectangle position) => At = position;
        }

        readonly GameDriver game;

        public ControlsTests(GameDriver game)
        {
            this.game = game;
        }

        /// <summary>
        /// Marks touch as supported and sets the given touches as the current state, so no real
        /// device is needed.
        /// </summary>
        InputHelper Finger(params TouchLocation[] touches)
        {
            var input = new InputHelper(game.Manager);
            input.mTouch.supportsTouch = true;
            input.mTouch._currentTouchState = new TouchCollection(touches);
            return input;
        }

        [Fact]
        public void AButtonAtTheScreenOriginStaysUpWithoutAFingerOrAClick()
        {
            var button = new Button { TouchRect = new Rectangle(0, 0, 100, 100) };

            // An empty InputState has no touch or click. A button whose rectangle covers (0, 0)
            // must not read that default position as a press.
            button.HandleInput(new InputState());
            Assert.Equal(BtnState.Normal, button.State);

            button.HandleInput(game.Mouse(new Vector2(300, 300), false, false));
            Assert.Equal(BtnState.Normal, button.State);

            // Only a left button that has just gone down inside the 100x100 rectangle presses the
            // button.
            button.HandleInput(game.Mouse(new Vector2(50, 50), true, false));
            Assert.Equal(BtnState.Pressed, button.State);
        }

        [Fact]
        public void AFingerSwipingPagesSideWaysMovesThemOnlySideWaysAndAPressAloneMovesNothing()
        {
            var pages = new ScrollViewManager(game.Manager, 480, 800, ScrollDirection.Horizontal);
            var first = new ProbePage();
            pages.AddPage(first, 0, 0);
            pages.AddPage(new ProbePage(), 1, 0);
            var frame = new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromMilliseconds(16));

            // A press alone must leave the first page at the origin.
            pages.HandleInput(Finger(new TouchLocation(1, TouchLocationState.Pressed, new Vector2(300, 400))));
            pages.Update(frame);
            Assert.Equal(new Point(0, 0), first.At.Location);

            // The finger moves from (300, 400) to (296, 420). The page follows the X change of −4
            // and ignores the 20-pixel Y change, because scrolling is horizontal.
            pages.HandleInput(Finger(new TouchLocation(1, TouchLocationState.Moved, new Vector2(296, 420), TouchLocationState.Pressed, new Vector2(300, 400))));
            pages.Update(frame);
            Assert.Equal(new Point(-4, 0), first.At.Location);

            // After release, 200 frames of 16 ms let the page settle. A 4-pixel swipe brings it
            // back to (0, 0).
            pages.HandleInput(Finger(new TouchLocation(1, TouchLocationState.Released, new Vector2(296, 420), TouchLocationState.Moved, new Vector2(296, 420))));
            for (int i = 0; i < 200; i++)
                pages.Update(frame);
            Assert.Equal(new Point(0, 0), first.At.Location);
        }
    }
}
