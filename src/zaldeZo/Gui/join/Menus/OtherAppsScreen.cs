/*
 * Full-screen scene that shows a single background image and returns to the main Menu when Back is
 * pressed. HandleInput converts each tap to a whole-pixel point and tests it against three stacked
 * 400x190 rectangles, all starting at x 40.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using StorageManager = zaldeZo.Storage.StorageManager;
using GameStateManagement;

namespace zaldeZo.Gui.join.Menus
{
    public class OtherAppsScreen : Scene
    {
        private ContentManager Content;
        private Texture2D Background;

        private Rectangle BackgroundPosition = new Rectangle(0, 0, 480, 800);
        /// <summary>
        /// Width is 190 * 2 + 20 = 400 px, so from x 40 the area ends at x 439, leaving 40 px on
        /// each side of the 480 px screen.
        /// </summary>
        private Rectangle StackButton = new Rectangle(40, 180, 190 * 2 + 20, 190);
        /// <summary>
        /// Starts at y 360. The first area spans y 180 to 369, so the two overlap for y 360 to 369,
        /// and a tap there lies in both.
        /// </summary>
        private Rectangle FlipSomeTilesButton = new Rectangle(40, 360, 190 * 2 + 20, 190);
        /// <summary>
        /// Starts at y 550, directly below the second area, which ends at y 549, and reaches y 739.
        /// </summary>
        private Rectangle LinkButton = new Rectangle(40, 550, 190 * 2 + 20, 190);
        
        
        public OtherAppsScreen()
        {
            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(0.3);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);
        }
        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The whole screen is this one texture; the areas above only locate positions on it.
            Background = Content.Load<Texture2D>("OtherAppsScreen");
        }

        public override void UnloadContent()
        {
            Content.Unload();
        }

        public override void HandleInput(InputState input)
        {
            if (!IsActive)
                return;

            PlayerIndex playerIndex;
            // Back returns to the main Menu through LoadingScreen and skips the tap tests for this
            // frame.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new Menu());
                return;

            }
            foreach (var g in input.Gestures)
            {
                if (g.GestureType == GestureType.Tap)
                {
                    // Tap position truncated to whole pixels, so 39.9 on x becomes 39 and falls
                    // left of every area.
                    Point point = new Point((int)g.Position.X, (int)g.Position.Y);

                    if (StackButton.Contains(point))
                    {
                    }

                    if (FlipSomeTilesButton.Contains(point))
                    {
                    }

                    if (LinkButton.Contains(point))
                    {
                    }
                }
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice graphicsDevice = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;


            spriteBatch.Begin();
            // Background stretched to the full 480x800 screen.
            spriteBatch.Draw(Background, BackgroundPosition, Color.White);


            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }
    }
}
