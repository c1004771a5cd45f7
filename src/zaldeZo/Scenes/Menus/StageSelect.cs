/*
 * A scene that hosts a horizontally scrolling set of eight level-selection pages and hands input,
 * update and drawing to a ScrollViewManager. Back or Escape returns to the main menu instead.
 * LoadContent builds the scroll manager and its pages, so it must run before any HandleInput,
 * Update or Draw call reaches the manager.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Peripherals;
using zaldeZo.Gui;
using zaldeZo.Gui.Layout;

namespace zaldeZo.Scenes.Menus
{
    public class StageSelect : Scene
    {
        #region Fields


        /// <summary>
        /// Passed down to the scroll manager, so the pages load content through this scene's
        /// manager and are released when it is disposed.
        /// </summary>
        ContentManager Content;

        /// <summary>
        /// Created in LoadContent, sized to the full screen and set to scroll horizontally.
        /// </summary>
        ScrollViewManager _scrollViewManager;

        int World;

        #endregion

        public StageSelect(int world)
        {
            World = world;
            // Hold and HorizontalDrag are enabled as well as Tap, so drag gestures reach the
            // scroll manager for paging.
            EnabledGestures = GestureType.Tap | GestureType.Hold | GestureType.HorizontalDrag;
            TransitionOnTime = TimeSpan.FromSeconds(.3);
            TransitionOffTime = TimeSpan.FromSeconds(.3);
        }

        #region Initialization

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            // A new manager and page set is built on every LoadContent call, replacing any earlier
            // one.
            _scrollViewManager = new ScrollViewManager(ScreenManager, Globals.SCR_WIDTH, Globals.SCR_HEIGHT, ScrollDirection.Horizontal);
            // Each page is placed at column n minus 1 in row 0, so LevelSelect(1) is the first
            // page and LevelSelect(8) lands in column 7.
            _scrollViewManager.AddPage(new LevelSelect(1), 0, 0);
            _scrollViewManager.AddPage(new LevelSelect(2), 1, 0);
            _scrollViewManager.AddPage(new LevelSelect(3), 2, 0);
            _scrollViewManager.AddPage(new LevelSelect(4), 3, 0);
            _scrollViewManager.AddPage(new LevelSelect(5), 4, 0);
            _scrollViewManager.AddPage(new LevelSelect(6), 5, 0);
            _scrollViewManager.AddPage(new LevelSelect(7), 6, 0);
            _scrollViewManager.AddPage(new LevelSelect(8), 7, 0);
            // Page content is loaded only after every page has been added, so all eight are loaded
            // in this single call.
            _scrollViewManager.LoadContent(Content);
        }

        public override void UnloadContent()
        {
            Content.Unload();
        }
        #endregion

        #region HandleInput

        public override void HandleInput(InputHelper input)
        {
            if (!IsActive)
                return;
            PlayerIndex player;
            // Back is checked before the scroll view sees the input, so a Back press never reaches
            // the pages.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player) ||
                input.IsNewKeyPress(Keys.Escape))
            {
                ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Scene[] { new Menu() });
                return;
            }

            _scrollViewManager.HandleInput(input);
        }
        #endregion

        #region Update

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Unlike HandleInput, scrolling keeps updating even when the scene is not active.
            _scrollViewManager.Update(gameTime);
        }
        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch sb = ScreenManager.SpriteBatch;

            // No SpriteBatch.Begin call is made here; the scroll manager is given the shared batch
            // and draws the pages itself.
            _scrollViewManager.Draw(sb);

            // The darkness is 1 minus TransitionAlpha, applied only while the scene is fading in
            // or out.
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
