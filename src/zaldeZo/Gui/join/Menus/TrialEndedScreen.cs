/*
 * Full-screen scene shown as a single background image loaded from the TrialEndedScreen asset.
 * Back returns to the main Menu through LoadingScreen. A tap inside the BuyGameLink area plays the
 * button sound.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using StorageManager = zaldeZo.Storage.StorageManager;
using GameStateManagement;

namespace zaldeZo.Gui.join.Menus
{
    public class TrialEndedScreen : Scene
    {
        private ContentManager Content;
        private Texture2D Background;

        private Rectangle BackgroundPosition = new Rectangle(0, 0, 480, 800);
        /// <summary>
        /// A 400x400 area starting at (46, 299), so it covers x 46 to 445 and y 299 to 698.
        /// </summary>
        private Rectangle BuyGameLink = new Rectangle(46, 299, 200 * 2, 200 * 2);

        public TrialEndedScreen()
        {
            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(0.3);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);
        }

        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            BackgroundPosition = new Rectangle(0, 0, 480, 800);
            Background = Content.Load<Texture2D>("TrialEndedScreen");
        }

        public override void UnloadContent()
        {
            // Only the base method runs here; the ContentManager created in LoadContent is not
            // unloaded by this override.
            base.UnloadContent();
        }

        public override void HandleInput(InputState input)
        {
            if (!IsActive)
                return;

            PlayerIndex playerIndex;
            // Back goes to the Menu and skips the tap check for this frame.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new Menu());
                return;
            }

            foreach (var g in input.Gestures)
            {
                if (g.GestureType == GestureType.Tap)
                {
                    // Tap position truncated to whole pixels. For example, (45.9, 300) becomes
                    // (45, 300) and misses the area, whose left edge is 46.
                    if (BuyGameLink.Contains(new Point((int)g.Position.X, (int)g.Position.Y)))
                    {
                        zaldeZo.Audio.AudioEffectManager.PlayButton();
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
            // The background is drawn at full screen size with no tint.
            spriteBatch.Draw(Background, BackgroundPosition, Color.White);
            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }
    }
}
