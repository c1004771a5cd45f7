/*
 * Popup shown after a level is won. It draws the background over the whole screen. A Back press,
 * or a click or tap anywhere inside the screen, loads PlayScene for the next level. It creates its
 * own ContentManager on first load, unloads it in UnloadContent and disposes it in Dispose.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using static PRIROVEX.AtlasManager;
using PRIROVEX.Peripherals;
using PRIROVEX.Storage;
using GameStateManagement;

namespace zaldeZo.Scenes.Menus
{
    public class WinScreen : Scene
    {
        ContentManager Content;
        Sprite2D BgSprite;
        private readonly Rectangle BackgroundPosition = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
        int Level;

        public WinScreen(int level)
        {
            // Only tap gestures are enabled, which is the only gesture type HandleInput checks.
            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);
            IsPopup = true;
            Level = level;
        }

        public override void LoadContent()
        {
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            BgSprite = SharAtlasManager.GetSprite("background");
        }

        public override void UnloadContent()
        {
            Content.Unload();
        }

        public override void HandleInput(InputHelper input)
        {
            if (!IsActive)
                return;

            PlayerIndex playerIndex;
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                // ++Level raises the field before the scene is built; for example, after winning
                // level 5 this opens level 6. The return keeps a tap in the same frame from
                // raising it again.
                ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(++Level));
                return;
            }

            // -1, -1 lies outside BackgroundPosition, so a frame with no click or tap does
            // nothing.
            Point pos = new Point(-1,-1);
            if (input.mouseState.IsNewMouseButtonPress(MouseButtons.LeftButton))
            {
                Vector2 lp = input.mouseState.CurrentMousePosition;
                pos = new Point((int)lp.X, (int)lp.Y);
            }
            foreach (GestureSample gesture in input.Gestures)
            {
                if (gesture.GestureType == GestureType.Tap)
                {
                    // The tap position is used as reported; since the target is the whole screen,
                    // any tap inside it counts.
                    pos = new Point((int)gesture.Position.X, (int)gesture.Position.Y);
                }

            }
            if (BackgroundPosition.Contains(pos))
            {
                ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(++Level));
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();
            spriteBatch.Draw(BgSprite, BackgroundPosition, Color.White);

            spriteBatch.End();

            // While transitioning, the back buffer is faded by 1 - TransitionAlpha, so the screen
            // is fully visible at alpha 1 and fully dark at alpha 0.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }

        public override void Dispose()
        {
            // The null check covers a screen that is disposed before LoadContent ever created its
            // ContentManager.
            if (Content != null)
                Content.Dispose();
            base.Dispose();
        }
    }
}
