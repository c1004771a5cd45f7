/*
 * Runs one level at a time through a LevelManager. When the level reaches the Processing state, it
 * loads the following level into a second LevelManager, slides it in from the right, then swaps
 * the two. Each level gets its own ContentManager so the old level's assets can be unloaded at the
 * swap. For levels with a demo, a help button starts InputSimulator, which replays the stored
 * solution path, and real level input is blocked until it ends.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;

using PRIROVEX.Peripherals;
using PRIROVEX.Storage;
using static PRIROVEX.AtlasManager;
using StarLine.Engine.Simulator;
using Tool;
using zaldeZo.Scenes.Menus;
using zaldeZo.Gui.join.LevelManagement;
using zaldeZo.Gui.join.LevelManagement.LevelItems;

namespace zaldeZo.Scenes
{
	/// <summary>
	/// This screen implements the actual game logic.
	/// </summary>	
	public class PlayScene : Scene
	{
		ContentManager Content;
		Rectangle ViewPortCurrent = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
		Rectangle ViewPortNext;
	
		//rectangle associé à l'action
		Rectangle helpBtnRect = new Rectangle(385, 100, 81, 82);	
		Rectangle qBtnRect = new Rectangle(395, 110, 60, 60);	

		LevelManager _currentLevelManager;
		LevelManager _nextLevelManager;
				
		/// <summary>
		/// Content for the level on screen and for the level sliding in; NextContent stays null
		/// outside a slide.
		/// </summary>
		ContentManager CurrentContent;
		ContentManager NextContent;
		
		double TransitionTime;

		bool isSlidingTransitionning;
		bool NextLevelAvailable;

		PRIROVEX.Sprite2D HlpBtnSpr;
		PRIROVEX.Sprite2D qBtnSpr;

		public PlayScene(int level) {			
			EnabledGestures = (GestureType.Tap | GestureType.FreeDrag | GestureType.DragComplete);
			TransitionOnTime = TimeSpan.FromSeconds(0.3f);
			TransitionOffTime = TimeSpan.FromSeconds(0.1f);
			_currentLevelManager = new LevelManager(level);		
			isSlidingTransitionning = false;

		}
		
		public override void LoadContent() {
			if (Content == null) {
				Content = new ContentManager(ScreenManager.Game.Services, "Content");
			}
		
			//our own content mngmt
			CurrentContent = new ContentManager(ScreenManager.Game.Services, "Content");			
			// Loaded through CurrentContent rather than Content, so this level's assets can be
			// unloaded on their own when the next level replaces it.
			_currentLevelManager.LoadContent(ScreenManager,CurrentContent);
			//init the input simulator
			InputSimulator = new InputSimulator();
			InputSimulator.LoadContent(Content);

			HlpBtnSpr = SharAtlasManager.GetSprite("btn");
			qBtnSpr = SharAtlasManager.GetSprite("qbtn");
		}

		public override void UnloadContent() {
			Content.Unload();
			CurrentContent.Unload();
			NextContent?.Unload();
		}
		
		public override void HandleInput(InputHelper input) {
			if (!IsActive) return;
			
			PlayerIndex p; //unused
			// Leaving goes to the stage select of the current level's world.
			if (input.HandleBackButton(ControllingPlayer, out p) || input.IsNewKeyPress(Keys.Escape)) {
				ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new StageSelect(Constant.LevelToWorld(_currentLevelManager.Level)));
				return;
			}
			if (_currentLevelManager.DemoAvailable) {

				// Stays at (0, 0) without a click or tap, and that point is outside helpBtnRect,
				// so no demo starts. Mouse positions are used as they are, while tap positions go
				// through TouchPortScaler.
				var mpos = Vector2.Zero;			
				if (input.mouseState.IsNewMouseButtonPress(MouseButtons.LeftButton))
				{					
					mpos = input.mouseState.CurrentMousePosition;
				}
				foreach (var gesture in input.Gestures) {
					if (gesture.GestureType == GestureType.Tap) {					 
						mpos = TouchPortScaler.InputLocationScale(gesture.Position);
					}
				}

				// A tap is ignored while a demo is already running or a level slides in, as the
				// button is hidden then, so a second simulation is never started on top of it.
				if (helpBtnRect.Contains(mpos.X, mpos.Y) && !InputSimulator.IsActif() && !isSlidingTransitionning) {
					CreateDemo();						
				}
			}

			if(!InputSimulator.IsActif())
				_currentLevelManager.HandleInput(input);
		}

		private void CreateDemo() {			
			// The level number is the file name with "Level" removed; for example "Level12" gives
			// 12. Convert.ToInt32 throws if anything else remains.
			LevelData _levelData = LevelStrings.GetLevelData(Convert.ToInt32(_currentLevelManager.LevelFileName.Replace("Level", "")));

			List<SimulatedAction> InputList = new List<SimulatedAction>();
			// The finger starts and ends at (380, 800), moves to the first path cell, then drags
			// through each later cell. A path of N cells therefore gives N + 2 actions, and
			// Path[0] requires at least one cell.
			InputList.Add(new SimulatedAction(SimulatedAction.ActionType.CreateFinger, new Vector2(380f, 800f)));
			InputList.Add(new SimulatedAction(SimulatedAction.ActionType.MoveTo, CaseCenter(_levelData.Path[0].X, _levelData.Path[0].Y)));
			for (int i = 1; i < _levelData.Path.Count; i++) {
				InputList.Add(new SimulatedAction(SimulatedAction.ActionType.Drag, CaseCenter(_levelData.Path[i].X, _levelData.Path[i].Y)));
			}
			InputList.Add(new SimulatedAction(SimulatedAction.ActionType.MoveTo, new Vector2(380f, 800f)));

			InputSimulator.StartSimulation(InputList);						
		}

		private Vector2 CaseCenter(int x, int y) {
			var r = _currentLevelManager.CaseLocation(x, y);
			return new Vector2(r.Center.X, r.Center.Y);
		}


		InputSimulator InputSimulator;		

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, 	bool coveredByOtherScreen) {
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

			// Simulated input is applied before the level's Update, so the demo's moves count in
			// the same frame.
			if(InputSimulator.IsActif())
				_currentLevelManager.HandleSimulatedInput(InputSimulator.SimulateInput(gameTime));

			_currentLevelManager.Update(gameTime);

			//if the active level state is Winning then slide next level
			// Once a switch away has begun the scene only fades out, so no second switch is asked.
			if (_currentLevelManager.GameState == zaldeZo.Gui.join.LevelManagement.LevelItems.GameState.Processing && !IsExiting) {
				if (_nextLevelManager == null) {
					// During a demo the slide brings in a fresh copy of the level just solved
					// instead of the next one.
					if (InputSimulator.IsActif()) {
						NextContent = new ContentManager(ScreenManager.Game.Services, "Content");
						_nextLevelManager = new LevelManager(_currentLevelManager.Level);
						_nextLevelManager.LoadContent(ScreenManager, NextContent);
						NextLevelAvailable = CheckLevelAvailable(_nextLevelManager.Level);
					}

					else if (_currentLevelManager.Level == 160) {												
						ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new GameEndedScreen());
					} else {
						NextContent = new ContentManager(ScreenManager.Game.Services, "Content");
						_nextLevelManager = new LevelManager(_currentLevelManager.Level + 1);
						_nextLevelManager.LoadContent(ScreenManager, NextContent);
						NextLevelAvailable = CheckLevelAvailable(_nextLevelManager.Level);
					}

					// The incoming level starts one screen width to the right, fully off screen.
					ViewPortNext = new Rectangle(Globals.SCR_WIDTH, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);

					TransitionTime = 0;
					isSlidingTransitionning = true;
				} else {

					TransitionTime += gameTime.ElapsedGameTime.TotalMilliseconds;

					if (_currentLevelManager.WinAlpha >= 1) {
						if (NextLevelAvailable) {
							// Each frame moves both views by a tenth of the remaining distance
							// plus 5 pixels, easing out. Were X 480, the steps would be 53, 47, 43
							// and so on. The +5 keeps X falling once X / 10 rounds to 0, so X
							// always reaches 0 or below.
							int dx = ViewPortNext.X / 10 + 5;
							ViewPortNext.X -= dx;
							ViewPortCurrent.X -= dx;
							if (ViewPortNext.X <= 0) {
								ViewPortCurrent = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
								// The outgoing level's assets are released before its manager is
								// dropped and the next level becomes current.
								CurrentContent.Unload();
								CurrentContent = NextContent;
								_currentLevelManager = _nextLevelManager;
								NextContent = null;
								_nextLevelManager = null;
								isSlidingTransitionning = false;
							}
						} else {
							// When the next level's world is not available, no slide happens and
							// the player goes to that world's stage select.
							ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new StageSelect(Constant.LevelToWorld(_nextLevelManager.Level)));
						}
					}
				}
			}
		}
		
		public override void Draw(GameTime gameTime) {
			var spriteBatch = ScreenManager.SpriteBatch;
			spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);
			_currentLevelManager.Draw(spriteBatch, gameTime, ViewPortCurrent.X, ViewPortCurrent.Y);
			if (_nextLevelManager != null) {
				if (ViewPortNext.Width != 0 && ViewPortNext.Height != 0) {
					_nextLevelManager.Draw(spriteBatch, gameTime, ViewPortNext.X, ViewPortNext.Y);
				}
			}

			// The help buttons are hidden during a slide or a running demo, the same conditions
			// HandleInput checks before starting one.
			if(!isSlidingTransitionning && _currentLevelManager.DemoAvailable && !InputSimulator.IsActif()){
				spriteBatch.Draw(HlpBtnSpr, helpBtnRect, Color.Black);
				spriteBatch.Draw(qBtnSpr, qBtnRect, Color.Black);
			}

			if(InputSimulator.IsActif())
				InputSimulator.Draw(spriteBatch);

			spriteBatch.End();
		   
			if (TransitionPosition > 0) {
				ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
			}
		}
		
		private void DisplayUnlockdReward(int v) {
			ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new PausePane(v));
		}
		
		private void DisplayNagScreen(int v) {
			
		}
		
		public bool CheckLevelAvailable(int level) {
			// A level counts as available when its world's stored status is Available.
			return DoodleData.GetWorldStatus(Constant.LevelToWorld(level)) == WorldStatus.Available;
		}
		
		public override void Dispose() {
			if (Content != null)
				Content.Dispose();
		
			base.Dispose();
		}
		
	}
}
