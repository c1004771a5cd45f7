/*
 * A popup scene that sits over another scene and loads a texture whose asset name is built from
 * the explication text. Update adds up elapsed time, and once the popup has been active for more
 * than 800 ms it calls LoadContent on the scene passed to the constructor and removes itself from
 * the screen manager. Pressing Back before that restarts the level instead, by loading a new
 * PlayScene for the stored level number through LoadingScreen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using StorageManager = zaldeZo.Storage.StorageManager;
using GameStateManagement;


namespace zaldeZo.Gui.join.Menus
{
    public class GameOverScreen : Scene
    {
        private ContentManager Content;
        private Texture2D Background;

        private Rectangle BackgroundPosition = new Rectangle(0, 0, 480, 800);

        private string Explication;
        private int Level;
        /// <summary>
        /// Milliseconds added on every Update call, including calls made while the screen is not
        /// active, and compared with 800 in Update.
        /// </summary>
        private double ElsapsedTime = 0;

        /// <summary>
        /// Scene whose LoadContent is called just before this popup removes itself.
        /// </summary>
        private Scene _scene;
        
        
        public GameOverScreen(Scene scene, string explication, int level)
        {
            Explication = explication;
            EnabledGestures = GestureType.Tap;
            // Marked as a popup so the screen manager treats it as an overlay on the scene beneath
            // it, not as a full-screen replacement.
            IsPopup = true;
            Level = level;
            _scene = scene;
        }
        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The asset path is the folder plus the explication. For example, explication "a"
            // loads "GameOver/a". An explication with no matching asset makes Content.Load throw.
            Background = Content.Load<Texture2D>("GameOver/" + Explication);
        }

        public override void UnloadContent()
        {
            Content.Unload();
        }

        public override void HandleInput(InputState input)
        {
            // Input is ignored while the screen is not active, for example while it is
            // transitioning.
            if (!IsActive)
                return;

            PlayerIndex playerIndex;
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                // Back replaces the popup with a fresh PlayScene for the same level. The return
                // skips any further input handling this frame.
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new PlayScene(Level));
                return;
            }

        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            ElsapsedTime += gameTime.ElapsedGameTime.TotalMilliseconds;

            // Because ElsapsedTime keeps growing while the screen is inactive, the popup closes on
            // its first active frame after 800 ms. At 16.7 ms per frame, 48 frames give 801.6 ms,
            // which passes the check.
            if (IsActive)
            {
                if (ElsapsedTime > 800)
                {
                    // The other scene's content is loaded first, and only then is this popup taken
                    // out of the screen list.
                    _scene.LoadContent();
                    ScreenManager.RemoveScreen(this);
                }
            }
        }


        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice graphicsDevice = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();
            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }

    }
}
