/*
 * A popup scene shown after a level is won, drawing one full-screen background. A tap inside it,
 * or the Back button, loads the next level's PlayScene through LoadingScreen. The scene owns a
 * ContentManager that it creates on first load and releases in UnloadContent.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using GameStateManagement;
using Microsoft.Xna.Framework.Input.Touch;
using zaldeZo.Gui.Layout;

namespace zaldeZo.Gui.join.Menus
{
    public class WinScreen : Scene
    {
        ContentManager Content;
        Texture2D Background;
        int Level;
        
        Rectangle BackgroundPosition = new Rectangle(0,0, 480, 800); 

        public WinScreen(int level)
        {
            // Only taps are requested from the touch panel while this screen is active.
            EnabledGestures = GestureType.Tap;

            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);
            // As a popup, the screens beneath it stay in place instead of transitioning off.
            IsPopup = true;
            Level = level;
        }

        public override void LoadContent()
        {
            // The manager is created once and reused if LoadContent runs again.
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            Background = Content.Load<Texture2D>("Win/WinBackground");
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            Content.Unload();
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // An inactive screen, still transitioning on or covered, ignores all input.
            if (!IsActive)
                return;

            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                // Back also advances to the next level. ++Level increments the field before use,
                // so a win on level 5 loads PlayScene(6).
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(++Level));
                return;
            }

            foreach (GestureSample gesture in input.Gestures)
            {
                if (gesture.GestureType == GestureType.Tap)
                {
                    // The rectangle covers the whole 480x800 screen, so any tap inside it
                    // continues to the next level.
                    if (BackgroundPosition.Contains((int)gesture.Position.X, (int)gesture.Position.Y))
                    {
                        LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(++Level));
                        return;
                    }
                   
                }


            }

        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The screen borrows the ScreenManager's shared SpriteBatch and wraps its single draw
            // in its own Begin/End pair.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            spriteBatch.Draw(Background, BackgroundPosition, Color.White);
            spriteBatch.End();

            // If the menu is transitioning on or off,
            // fade out the game behind it.
            if (TransitionPosition > 0.0)
                ScreenManager.FadeBackBufferToBlack(1.0f - TransitionAlpha);
        }
    }
}
