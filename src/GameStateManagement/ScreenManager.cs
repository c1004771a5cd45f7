/*
 * Owns the list of Scene objects and loads, unloads, updates and draws them, refreshing the shared
 * InputHelper before each update pass. In that pass each scene gets two flags built from the
 * scenes above it: whether one of them already took the input, and whether a non-popup one is on
 * or coming on. Scenes added before Initialize are loaded together in LoadContent, and later ones
 * as they are added. After each add, and after each remove that leaves scenes in the list, the
 * touch panel's enabled gestures follow the last scene in the list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Peripherals;
using zaldeZo.Scenes;

namespace GameStateManagement
{
    /// <summary>
    /// Where a screen is in its transition cycle.
    /// </summary>
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    /// <summary>
    /// Keeps the stack of screens: updates them top first, hands the input to the top active one
    /// and draws them bottom first.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        List<Scene> screens = new List<Scene>();
        InputHelper input;
        Texture2D blankTexture;
        bool isInitialized;

        public SpriteBatch SpriteBatch { get; private set; }

        public SpriteFont Font { get; private set; }

        public ScreenManager(Game game) : base(game)
        {
            input = new InputHelper(this);
        }

        public override void Initialize()
        {
            base.Initialize();
            // Set after base.Initialize, which in XNA and MonoGame runs LoadContent, so screens
            // added earlier are loaded there once and later ones by AddScreen.
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Game.Content.Load<SpriteFont>("fnt/score24");
            blankTexture = Game.Content.Load<Texture2D>("White");
            input.LoadContent();

            foreach (Scene screen in screens)
                screen.LoadContent();
        }

        protected override void UnloadContent()
        {
            foreach (Scene screen in screens)
                screen.UnloadContent();
        }

        /// <summary>
        /// Screens may add or remove screens while they update, so the pass runs over a copy.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            input.Update(gameTime);

            // Screens added during the pass wait until the next frame to update; removed ones
            // still finish this pass.
            List<Scene> screensToUpdate = new List<Scene>(screens);
            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;

            // Example with [menu, popup] and the popup active: the popup updates with (false,
            // false) and takes the input; the menu then updates with (true, false), since a popup
            // does not cover.
            for (int i = screensToUpdate.Count - 1; i >= 0; i--)
            {
                Scene screen = screensToUpdate[i];
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                // Screens in TransitionOff or Hidden neither take input nor count as covering.
                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    // Only the top active screen sees the input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }

                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (Scene screen in screens.ToArray())
            {
                if (screen.ScreenState != ScreenState.Hidden)
                    screen.Draw(gameTime);
            }
        }

        public void AddScreen(Scene screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            if (isInitialized)
                screen.LoadContent();

            screens.Add(screen);
            TouchPanel.EnabledGestures = screen.EnabledGestures;
        }

        public void RemoveScreen(Scene screen)
        {
            if (isInitialized)
                screen.UnloadContent();

            screens.Remove(screen);

            // When the list is now empty, the gestures enabled before stay in force.
            if (screens.Count > 0)
                TouchPanel.EnabledGestures = screens[screens.Count - 1].EnabledGestures;
        }

        public Scene[] GetScreens()
        {
            return screens.ToArray();
        }

        /// <summary>
        /// Draws a black layer of the given opacity over the whole screen.
        /// </summary>
        public void FadeBackBufferToBlack(float alpha)
        {
            // Has its own Begin and End, so it must be called outside any open batch on this
            // SpriteBatch; alpha 0.5 gives half-transparent black.
            SpriteBatch.Begin();
            SpriteBatch.Draw(blankTexture, GraphicsDevice.Viewport.Bounds, Color.Black * alpha);
            SpriteBatch.End();
        }

        public void Exit()
        {
            Game.Exit();
        }
    }
}
