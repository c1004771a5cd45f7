/*
 * A transient pop-up shown over a scene, which counts elapsed game time and, once more than 800 ms
 * have passed while it is active, calls LoadContent on the scene it was given and removes itself
 * from the screen manager. The Back button instead replaces everything with a fresh PlayScene for
 * the stored level. Draw adds nothing visible beyond fading the back buffer during transitions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using zaldeZo.Gui;
using PRIROVEX;
using PRIROVEX.Peripherals;


namespace zaldeZo.Scenes.Menus
{
    public class GameOverScreen : Scene
    {
        #region Fields

        ContentManager Content;

        Sprite2D Bg;
        Rectangle BackgroundPosition = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
        string Explication;
        int Level;
        /// <summary>
        /// The scene behind this pop-up, reloaded through its LoadContent just before the pop-up
        /// removes itself.
        /// </summary>
        Scene _scene;

        /// <summary>
        /// Milliseconds accumulated over every Update call, including frames when the screen is not
        /// active.
        /// </summary>
        double ElsapsedTime;

        #endregion

        #region Initialization

        public GameOverScreen(Scene scene, string explication, int level)
        {
            Explication = explication;
            EnabledGestures = GestureType.Tap;
            // As a popup, the screen manager is expected to keep the underlying scene visible
            // instead of treating it as covered.
            IsPopup = true;
            Level = level;
            _scene = scene;
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            Bg = AtlasManager.SharAtlasManager.GetSprite("qbtn");
        }

        public override void UnloadContent()
        {
            Content.Unload();
        }
        #endregion

        public override void HandleInput(InputHelper input)
        {
            if (!IsActive) return;

            PlayerIndex player;
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player))
            {
                ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new PlayScene(Level) });
                return;
            }

        }

        #region Update

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // At roughly 16.7 ms per frame, the total passes 800 after about 48 frames.
            ElsapsedTime += gameTime.ElapsedGameTime.TotalMilliseconds;

            if (IsActive)
            {
                // The total keeps growing while inactive, so the first active frame after 800 ms
                // triggers the reload at once.
                if (ElsapsedTime > 800)
                {
                    // The underlying scene is reloaded before this screen is removed, so its
                    // content is in place when it becomes the top screen again.
                    _scene.LoadContent();
                    ScreenManager.RemoveScreen(this);
                }
            }
        }
        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch sb = ScreenManager.SpriteBatch;

            sb.Begin(SpriteSortMode.Deferred,
                BlendState.AlphaBlend,
                null,
                null,
                null,
                null,
                null
            );

            sb.End();

            // TransitionPosition is above zero while the screen fades in or out; the darkness is 1
            // minus TransitionAlpha, so it is 0 once the screen is fully shown.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }
        #endregion

        #region Dispose
        public override void Dispose()
        {
            if (Content != null)
                Content.Dispose();
            base.Dispose();
        }

        #endregion

    }
}
