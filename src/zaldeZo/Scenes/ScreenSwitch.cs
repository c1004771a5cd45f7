using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
using PRIROVEX.Peripherals;

namespace zaldeZo.Scenes
{
    /// <summary>
    /// si on veut switch de fonds quand il n'y a pas de popup cf redefine mergin
    /// </summary>
    class ScreenSwitch : Scene
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;
        string Message;
        Scene[] screensToLoad;
        /// <summary>
        /// Construction is private; screens are only switched through the static Load methods.
        /// </summary>
        private ScreenSwitch(ScreenManager screenManager, bool loadingIsSlow, Scene[] screensToLoad) : this(screenManager, loadingIsSlow, null, screensToLoad)
        {
        }

        private ScreenSwitch(ScreenManager screenManager, bool loadingIsSlow, string message, Scene[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;
            // A null message shows "Loading ..."; otherwise the message is appended after "Loading
            // ".
            this.Message = (message == null) ? "Loading ..." : "Loading " + message;

            // The loading screen is transient, so it is kept out of tombstoning. It fades in over
            // 0.3 s.
            IsSerializable = false;
            TransitionOnTime = TimeSpan.FromSeconds(0.3);
        }

        /// <summary>
        /// Every current screen is asked to exit before the loading screen is added. Screens with
        /// no fade-out are removed at once, and the rest fade out while the loading screen waits.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer,
                                                        params Scene[] screensToLoad)
        {
            // Tell all the current screens to transition off.
            foreach (Scene screen in screenManager.GetScreens())
                screen.ExitScreen();

            // Create and activate the loading screen.
            ScreenSwitch loadingScreen = new ScreenSwitch(screenManager, loadingIsSlow ,screensToLoad);

            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }

        public static void Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer, string message,
                                                        params Scene[] screensToLoad)
        {
            // Tell all the current screens to transition off.
            foreach (Scene screen in screenManager.GetScreens())
                screen.ExitScreen();

            // Create and activate the loading screen.
            ScreenSwitch loadingScreen = new ScreenSwitch(screenManager, loadingIsSlow, message, screensToLoad);

            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);


            // If all the previous screens have finished transitioning
            // off, it is time to actually perform the load.
            if (otherScreensAreGone)
            {
                // The loading screen removes itself before adding the targets. Null entries are
                // skipped, and the targets inherit this screen's controlling player.
                ScreenManager.RemoveScreen(this);

                foreach(Scene screentoLoad in screensToLoad)
                {
                    if(screentoLoad != null)
                        ScreenManager.AddScreen(screentoLoad, ControllingPlayer);
                }

                
                // Once the load has finished, we use ResetElapsedTime to tell
                // the game timing mechanism that we have just finished a very
                // long frame, and that it should not try to catch up.
                ScreenManager.Game.ResetElapsedTime();
            }
        }
        public override void Draw(GameTime gameTime)
        {
            // If we are the only active screen, that means all the previous screens
            // must have finished transitioning off. We check for this in the Draw
            // method, rather than in Update, because it isn't enough to just test
            // ScreenState == TransitionOff. We don't want to load until the screen
            // has finished drawing for the last time, because otherwise any images
            // that load replaces but which haven't yet finished drawing would show up
            // as temporary corruption on the loading screen.
            if (ScreenState == ScreenState.Active &&
                ScreenManager.GetScreens().Length == 1)
            {
                // Set during Draw and acted on in the next Update, so the load happens only after
                // the old screens have drawn for the last time.
                otherScreensAreGone = true;
            }

            // The gameplay screen takes a while to load, so we display a loading
            // message while that is going on, but the menus load very quickly, and
            // it would look silly if we flashed this up for just a fraction of a
            // second while returning from the game to the menus. This parameter
            // tells us how long the loading is going to take, so we know whether
            // to bother drawing the message.

            if (!loadingIsSlow)
                return;

            // Only reached for slow loads. Fast switches show nothing and avoid a one-frame flash
            // of text.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(this.Message);
            // The text is centred on the viewport and fades with the transition through
            // TransitionAlpha.
            Vector2 textPosition = (viewportSize - textSize) / 2;

            Color color = Color.White * TransitionAlpha;

            spriteBatch.Begin();
             spriteBatch.DrawString(font, Message, textPosition, color);
            spriteBatch.End();
        }
    }
}
