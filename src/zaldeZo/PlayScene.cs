/*
 * Runs one puzzle level and slides to the next after a win. Each level's assets live in their own
 * ContentManager, so the outgoing level can be released on its own. HandleInput either forwards
 * touches to the current LevelManager or, on a tap on the help button, starts a scripted demo
 * through an InputSimulator. While the demo runs, real input is held back and simulated input is
 * fed to the level in Update. When a level is won, Update builds the next LevelManager and then,
 * once the win fade is complete, moves both viewports left each frame. When the slide ends, it
 * swaps the next level in as current.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Tool;
using GameStateManagement;
using zaldeZo.Gui.join.Constants;
using zaldeZo.Gui.join.LevelManagement;
using zaldeZo.Gui.join.LevelManagement.LevelItems;
using Storage;
using zaldeZo.Audio;
using zaldeZo.Gui.join.Menus;
using StarLine.Engine.Simulator;
#endregion

namespace zaldeZo 
{
	public class PlayScene : Scene
    {
        #region Fields
        /// <summary>
        /// Holds assets that persist across levels, such as the simulator art and the help buttons.
        /// CurrentContent and NextContent each hold one level's assets.
        /// </summary>
        ContentManager Content;
        LevelManager _currentLevelManager;
        LevelManager _nextLevelManager;
        ContentManager CurrentContent;
        ContentManager NextContent;
        /// <summary>
        /// Horizontal offsets at which each level is drawn. Both move left together during the
        /// slide. ViewPortNext stays a zero-size default until the first win.
        /// </summary>
        Rectangle ViewPortCurrent = new Rectangle( 0, 0, 480, 800 );
        Rectangle ViewPortNext;
        double TransitionTime;
        bool isSlidingTransitionning;
        bool NextLevelAvailable;

        InputSimulator InputSimulator;
        Texture2D HelpBtnImg;

        /// <summary>
        /// The question-mark image rectangle lies inside the help button rectangle, offset by 10
        /// px, so it draws over it.
        /// </summary>
        Rectangle helpBtnRect = new Rectangle(385, 100, 81, 82);

        Texture2D qBtnImg;
        Rectangle qBtnRect = new Rectangle(395, 110, 60, 60);
        #endregion

        #region Initialization

        public PlayScene(int level)
        {
            this.EnabledGestures = Microsoft.Xna.Framework.Input.Touch.GestureType.Tap | Microsoft.Xna.Framework.Input.Touch.GestureType.DoubleTap | Microsoft.Xna.Framework.Input.Touch.GestureType.HorizontalDrag;

            TransitionOnTime = TimeSpan.FromSeconds(0.30);
            TransitionOffTime = TimeSpan.FromSeconds(0.30);
            _currentLevelManager = new LevelManager(level);

            isSlidingTransitionning = false;
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Separate from Content so that this level's assets can be unloaded alone when the
            // next level takes over.
            CurrentContent = new ContentManager(ScreenManager.Game.Services, "Content");
            _currentLevelManager.LoadContent(ScreenManager, CurrentContent);


            InputSimulator = new InputSimulator();
            InputSimulator.LoadContent(Content);


            HelpBtnImg = Content.Load<Texture2D>("btn");

            qBtnImg = Content.Load<Texture2D>("qbtn");
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            Content.Unload();
            CurrentContent.Unload();
            // NextContent exists only between a win and the end of the slide, so it may be null
            // here.
            if (NextContent != null)
                NextContent.Unload();
        }
        #endregion
        #region Update and Draw

        /// <summary>
        /// Lets the game respond to player input.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if ( !IsActive)
                return;

            PlayerIndex player;
            // Back returns to stage select, at the current level's world.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player))
            {
                LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new StageSelect(Constant.LevelToWorld(_currentLevelManager.Level)));
                return;
            }

            

            // Only the first gesture of the frame is checked for the help button, and only when
            // the current level offers a demo.
            if(_currentLevelManager.DemoAvailable && input.Gestures.Count > 0)
            {
                GestureSample gesture = input.Gestures[0];

                // The touch position is rescaled before hit-testing, so helpBtnRect is compared in
                // the same coordinates it is drawn in.
                Vector2 point = TouchPortScaler.InputLocationScale(gesture.Position);

                if (gesture.GestureType == GestureType.Tap && helpBtnRect.Contains(point.X,point.Y))
                {
                    if(!InputSimulator.IsActif())
                        CreateDemo();
                        
                }
            }

            // Real input is held back while the demo runs, so the player cannot interfere with the
            // scripted path.
            if (!InputSimulator.IsActif())
            {
                _currentLevelManager.HandleInput(input);

            }
        }

        private void CreateDemo()
        {
            // The level number comes from the file name with "Level" removed. For example,
            // "Level12" gives 12. Any other text left in the name makes Convert.ToInt32 throw.
            LevelData data = LevelStrings.GetLevelData(Convert.ToInt32(_currentLevelManager.LevelFileName.Replace("Level", "")));

            List<SimulatedAction> actions = new List<SimulatedAction>();
            // The script starts and ends at (380, 800), the bottom edge of the screen. It moves to
            // the first path cell, drags through every remaining cell in order, then lifts away.
            // Path must hold at least one cell.
            actions.Add(new SimulatedAction(SimulatedAction.ActionType.CreateFinger, new Vector2(380, 800)));
            actions.Add(new SimulatedAction(SimulatedAction.ActionType.MoveTo, CaseCenter(data.Path[0].X, data.Path[0].Y)));
            for(int i = 1; i < data.Path.Count; i++)
            {
                actions.Add(new SimulatedAction(SimulatedAction.ActionType.Drag, CaseCenter(data.Path[i].X, data.Path[i].Y)));
            }
            actions.Add(new SimulatedAction(SimulatedAction.ActionType.MoveTo, new Vector2(380, 800)));

            InputSimulator.StartSimulation(actions);
        }

        Vector2 CaseCenter(int x, int y)
        {
            // Converts grid coordinates to the on-screen rectangle of that cell, then returns its
            // centre point as the target for the simulated finger.
            Rectangle rect = _currentLevelManager.CaseLocation(x, y);

            return new Vector2(rect.Center.X, rect.Center.Y);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Simulated input is delivered before the level updates, so the level sees the demo's
            // moves in the same frame.
            if (InputSimulator.IsActif())
            {
                _currentLevelManager.HandleSimulatedInput(InputSimulator.SimulateInput(gameTime));
            }
            
            _currentLevelManager.Update(gameTime);

            if (_currentLevelManager.GameState == GameState.Win && !IsExiting)
            {
                // The first winning frame chooses what follows the win. Later frames, with a next
                // manager present, run the slide instead.
                if (_nextLevelManager == null)
                {
                    if (InputSimulator.IsActif())
                    {
                        // While a demo is running, the next manager is built for the same level
                        // number, not the following one.
                        NextContent = new ContentManager(ScreenManager.Game.Services, "Content");
                        _nextLevelManager = new LevelManager(_currentLevelManager.Level);
                        _nextLevelManager.LoadContent(ScreenManager, NextContent);
                        NextLevelAvailable = CheckLevelAvailable(_nextLevelManager.Level);
                    }
                    else if (_currentLevelManager.Level >= 25 && _currentLevelManager.Level != 160)
                    {
                        DisplayNagScreen(_currentLevelManager.Level + 1);
                    }
                    else if (_currentLevelManager.Level == 160)
                    {
                        LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new GameEndedScreen());
                    }
                    else
                    {
                        NextContent = new ContentManager(ScreenManager.Game.Services, "Content");
                        _nextLevelManager = new LevelManager(_currentLevelManager.Level + 1);
                        _nextLevelManager.LoadContent(ScreenManager, NextContent);
                        NextLevelAvailable = CheckLevelAvailable(_nextLevelManager.Level);
                    }

                    // The next level starts one screen width to the right, just off-screen.
                    ViewPortNext = new Rectangle(480, 0, 480, 800);
                    TransitionTime = 0;
                    isSlidingTransitionning = true;
                }
                else
                {
                    TransitionTime += gameTime.ElapsedGameTime.TotalMilliseconds;
                    // The slide waits until the current level's win fade has reached full opacity.
                    if (_currentLevelManager.WinAlpha >= 1.0f)
                    {
                        if (NextLevelAvailable)
                        {
                            // Speed eases out, and the floor of 5 keeps it from stalling. From X
                            // 480 the step is 53 (to 427), then 47 (to 380), then 43, and so on.
                            int speed = (ViewPortNext.X / 10) + 5;

                            ViewPortNext.X -= speed;
                            ViewPortCurrent.X -= speed;

                            if (ViewPortNext.X <= 0)
                            {
                                // The swap happens only after the old level's ContentManager is
                                // unloaded, and the next level's manager becomes current. Clearing
                                // both "next" fields returns Update to its first-win branch for
                                // the following level.
                                ViewPortCurrent = new Rectangle(0, 0, 480, 800);
                                CurrentContent.Unload();
                                CurrentContent = NextContent;
                                _currentLevelManager = _nextLevelManager;
                                _nextLevelManager = null;
                                NextContent = null;
                                isSlidingTransitionning = false;
                            }
                        }
                        else
                        {
                            // If the next level's world is not available, the game leaves for
                            // stage select at that world instead of sliding.
                            LoadingScreen.Load(ScreenManager, false, PlayerIndex.One, new StageSelect(Constant.LevelToWorld(_nextLevelManager.Level)));
                        }
                    }
                }
            }
        }

        private void DisplayNagScreen(int v)
        {
            
        }

        public bool CheckLevelAvailable(int level)
        {
            // A level counts as playable when the stored status of its world is Available.
            int world = Constant.LevelToWorld(level);
            return StorageManager.GetWorldStatus(world) == StorageManager.WorldStatus.Available;
        }


        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice device = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;


            spriteBatch.Begin();
                _currentLevelManager.Draw(spriteBatch, gameTime, ViewPortCurrent.X, ViewPortCurrent.Y);
                // The zero-size check skips the default ViewPortNext that exists before the first
                // win.
                if(_nextLevelManager != null && ViewPortNext.Width != 0 && ViewPortNext.Height != 0)
                {
                    _nextLevelManager.Draw(spriteBatch, gameTime, ViewPortNext.X, ViewPortNext.Y);
                }

                // The help buttons are hidden during the slide and while a demo plays, so they
                // appear only when a tap on them can start a demo.
                if (!isSlidingTransitionning && _currentLevelManager.DemoAvailable && !InputSimulator.IsActif())
                {
                    spriteBatch.Draw(HelpBtnImg, helpBtnRect, Color.Black);

                    spriteBatch.Draw(qBtnImg, qBtnRect, Color.Black);
                }

                if(InputSimulator.IsActif())
                    InputSimulator.Draw(spriteBatch);

            spriteBatch.End();

            // During the screen's own transition, the back buffer is faded by the inverse of
            // TransitionAlpha.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);


        }
        #endregion


    }
}
