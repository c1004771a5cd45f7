/*
 * Level-selection scene that hosts eight LevelSelect pages in a horizontally scrolling
 * ScrollViewManager sized to the 480x800 screen. LoadContent builds the manager, adds the pages
 * and loads them through this scene's ContentManager. HandleInput, Update and Draw then forward to
 * the manager, which does all page handling and drawing. Back returns to the main Menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using GameStateManagement;
using zaldeZo.Gui.Layout;

namespace zaldeZo.Gui.join.Menus
{
    public class StageSelect : Scene
    {

        private ContentManager Content;

        private ScrollViewManager _scrollViewManager;
        private int World;

        public StageSelect(int world)
        {
            World = world;

            // Flick and FreeDrag are enabled alongside Tap, so the input passed to the scroll
            // manager contains those gestures.
            EnabledGestures = GestureType.Flick | GestureType.FreeDrag | GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(0.3);
            TransitionOffTime = TimeSpan.FromSeconds(0.3);
        }
        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Built in LoadContent rather than the constructor because it needs ScreenManager,
            // which is only available once the screen has been added.
            _scrollViewManager = new ScrollViewManager(
                ScreenManager,
                480,
                800,
                ScrollDirection.Horizontal);

            // Page numbers run 1 to 8 while the second argument runs 0 to 7 with the third fixed
            // at 0, so page n sits at n - 1 along the horizontal direction.
            _scrollViewManager.AddPage(new LevelSelect(1), 0, 0);
            _scrollViewManager.AddPage(new LevelSelect(2), 1, 0);
            _scrollViewManager.AddPage(new LevelSelect(3), 2, 0);
            _scrollViewManager.AddPage(new LevelSelect(4), 3, 0);
            _scrollViewManager.AddPage(new LevelSelect(5), 4, 0);
            _scrollViewManager.AddPage(new LevelSelect(6), 5, 0);
            _scrollViewManager.AddPage(new LevelSelect(7), 6, 0);
            _scrollViewManager.AddPage(new LevelSelect(8), 7, 0);

            // Called after every AddPage, so all eight pages receive this scene's ContentManager,
            // which UnloadContent later unloads.
            _scrollViewManager.LoadContent(Content);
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
            // Back returns to the main Menu without passing this frame's input to the pages.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out playerIndex))
            {
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new Menu());
                return;
            }

            // All other input, including flicks, drags and taps, goes to the scroll manager.
            _scrollViewManager.HandleInput(input);

        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // The manager is updated after the base scene on every Update call.
            _scrollViewManager.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice graphicsDevice = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Draw calls no Begin or End here; the SpriteBatch is handed to the scroll manager as
            // it is.
            _scrollViewManager.Draw(spriteBatch);

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }

    }

}
