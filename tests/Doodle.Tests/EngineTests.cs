/*
 * Tests engine helpers directly: rectangle extensions, collision checks, nine-sliced drawing,
 * atlas loading, game pad detection and the touch scaler's viewport. The drawing test renders into
 * an offscreen target and reads the pixels back. The pad test writes the private pad state through
 * reflection because no device is attached.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PRIROVEX;
using PRIROVEX.Exts;
using PRIROVEX.Mechanics;
using PRIROVEX.Peripherals;
using Xunit;

namespace Doodle.Tests
{
    /// <summary>
    /// The engine helpers under the screens: geometry, drawing, the atlas, input and scaling.
    /// </summary>
    [Collection("game")]
    public class EngineTests
    {
        readonly GameDriver game;

        public EngineTests(GameDriver game)
        {
            this.game = game;
        }

        [Fact]
        public void RectangleSizeAndCenterDoNotDependOnTheOriginOnlyWhereTheyShould()
        {
            var rect = new Rectangle(100, 50, 20, 10);

            // For (100, 50, 20, 10), the size is (20, 10) and the centre is the location plus half
            // the size, (110, 55). The origin is half the size alone, (10, 5), whatever the
            // location.
            Assert.Equal(new Vector2(20, 10), rect.Size());
            Assert.Equal(new Vector2(110, 55), rect.GetCenter());
            Assert.Equal(new Vector2(10, 5), rect.GetOrigin());
        }

        [Fact]
        public void ContainmentAndCrossingTestsAgreeWithTheGeometry()
        {
            // A radius-2 circle at (5, 5) fits inside the 10x10 box. At (9, 5) it reaches x = 11
            // and sticks out.
            Assert.True(Collision.AABBContainsCircle(Vector2.Zero, new Vector2(10, 10), new Vector2(5, 5), 2));
            Assert.False(Collision.AABBContainsCircle(Vector2.Zero, new Vector2(10, 10), new Vector2(9, 5), 2));

            // Circle (1, 0) with r = 2 lies inside the circle at the origin with r = 5, since 1 +
            // 2 ≤ 5. With the radii swapped it does not.
            Assert.True(Collision.CircleCircleContainsSquared(new Vector2(1, 0), 2, Vector2.Zero, 5));
            Assert.False(Collision.CircleCircleContainsSquared(new Vector2(1, 0), 5, Vector2.Zero, 2));

            // The segment from (0, 0) to (2, 2) meets the vertical segment starting at (1, 1)
            // exactly at that endpoint, and this counts as a hit.
            Assert.True(Collision.LineIntersectionPoint(Vector2.Zero, new Vector2(2, 2), new Vector2(1, 1), new Vector2(1, 5), out Vector2 hit));
            Assert.Equal(new Vector2(1, 1), hit);
        }

        [Fact]
        public void ANineSlicedPanelIsFilledInTheMiddle()
        {
            GraphicsDevice device = game.Manager.GraphicsDevice;
            using var texture = new Texture2D(device, 3, 3);
            // A 3x3 all-white texture is stretched over 30x30. The centre pixel (index 15·30 + 15
            // = 465) and the corner pixel 0 must both be white.
            texture.SetData(Enumerable.Repeat(Color.White, 9).ToArray());
            using var target = new RenderTarget2D(device, 30, 30);
            device.SetRenderTarget(target);
            device.Clear(Color.Transparent);
            var batch = game.Manager.SpriteBatch;
            batch.Begin();
            batch.DrawNineSliced(texture, new Rectangle(0, 0, 30, 30), Color.White);
            batch.End();
            // Switching back to the back buffer before reading the pixels lets the later frames
            // draw to the screen again.
            device.SetRenderTarget(null);

            var pixels = new Color[900];
            target.GetData(pixels);
            Assert.Equal(Color.White, pixels[15 * 30 + 15]);
            Assert.Equal(Color.White, pixels[0]);
        }

        [Fact]
        public void AnAtlasRegionStoredTurnedIsDrawnTurnedAboutItsCentre()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Content", "packed", "turned-test.xml");
            // Writes a one-sprite atlas, with the region flagged as rotated, into the content
            // folder. The finally block deletes it whatever the outcome.
            File.WriteAllText(file, "<TextureAtlas imagePath=\"turned.png\" width=\"64\" height=\"64\"><sprite n=\"turned.png\" x=\"0\" y=\"0\" w=\"20\" h=\"40\" r=\"y\"/></TextureAtlas>");
            try
            {
                var sheet = new SpriteSheet("turned-test", sheetType.TexturePacker, null);
                sheet.LoadSpriteSheet();
                Sprite2D sprite = sheet.GetSpriteFrame("turned.png");

                Assert.True(sprite.IsRotated);
                // The origin of the 20x40 region is its centre, (10, 20), so it turns about its
                // middle.
                Assert.Equal(new Vector2(10, 20), sprite.Origin);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void APadInTheFirstSlotCountsAsAControlPad()
        {
            var input = new InputHelper(game.Manager);
            input.LoadContent();
            var connected = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new Microsoft.Xna.Framework.Input.GamePadButtons(), new GamePadDPad());
            // Makes the first pad report a connected state. Update should then treat it as a
            // control pad for player one.
            typeof(PadInput).GetField("_currentGamePadState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(input.GPad[0], connected);

            input.Update(new GameTime());

            Assert.True(input.HasControlPad);
            Assert.Equal(PlayerIndex.One, input.GPad[0].PadIndex);
        }

        [Fact]
        public void ThePortraitScalerHandsTheTouchScalerItsScreenArea()
        {
            // The rectangle matches the 480x800 size the shared game was created with.
            Assert.Equal(new Rectangle(0, 0, 480, 800), TouchPortScaler.VirtualViewport);
        }
    }
}
