/*
 * Shows the screen reached after the last level: a colour-tinted background and border, a two-line
 * centred congratulation, and a fireworks animation advanced every frame. The tint colour is
 * picked once, at construction. The screen owns a ContentManager created in LoadContent. The fonts
 * and the fireworks assets are loaded through it, so UnloadContent and Dispose release them
 * together. Back on the controlling gamepad or Escape on the keyboard replaces the screen with the
 * main Menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Storage;
using zaldeZo.Audio;
using zaldeZo.EndAnimation;
using PRIROVEX.Peripherals;
using static PRIROVEX.AtlasManager;
using Tool;

namespace zaldeZo.Scenes.Menus
{
	public class GameEndedScreen : Scene
	{
		ContentManager Content;

		SpriteFont Font18;
		SpriteFont TitleFont;
		FireworksAnimation Fireworks;
		
		Rectangle BgImgRect = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
		/// <summary>
		/// The heading band spans y 340 to 430 and the message band spans y 400 to 490. Their
		/// centres sit 60 pixels apart, at 385 and 445, so the two centred lines stack one above
		/// the other.
		/// </summary>
		Rectangle EndMsgHeading = new Rectangle(0, 340, 440, 90);
		Rectangle EndMsgTxtRect = new Rectangle(0, 400, 440, 90);
		string Msg1 = "Congratulation";
		string Msg2 = "You have finished all levels";
		
		int ColorIndex;
		PRIROVEX.Sprite2D BgSpr;
		PRIROVEX.Sprite2D BorderSprite;

		public GameEndedScreen() {
			EnabledGestures = (GestureType.Tap);
			TransitionOnTime = TimeSpan.FromSeconds(0.3);
			TransitionOffTime = TimeSpan.FromSeconds(0.3);
			// Picked once here so the tint stays the same on every frame; Draw uses it as an index
			// into Constant.Maincolors.
			ColorIndex = zaldeZo.Gui.join.LevelManagement.Constant.GetRandomColor();
		}
		
		public override void LoadContent() {
			// A second LoadContent call reuses the existing manager instead of creating another
			// one.
			if (Content == null) {
				Content = new ContentManager(ScreenManager.Game.Services, "Content");
			}				
			BgSpr = SharAtlasManager.GetSprite("background");
			// The tinted background is drawn first, then the untinted border on top.
			BorderSprite = SharAtlasManager.GetSprite("border");
			Font18 = Content.Load<SpriteFont>("fnt/score18");
			TitleFont = Content.Load<SpriteFont>("fnt/score32");
			Fireworks = new FireworksAnimation();
			// The fireworks load through this screen's manager, so UnloadContent also releases
			// their assets.
			Fireworks.LoadContent(Content);
		}
		
		public override void UnloadContent() {
			Content.Unload();
		}

		public override void HandleInput(InputHelper input) {
			if (!IsActive) return;
			PlayerIndex p;
		
			if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out p) || input.IsNewKeyPress(Keys.Escape)) {
				ScreenSwitch.Load(ScreenManager, false, PlayerIndex.One, new Menu());
				return;
			}	
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) {
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
			Fireworks.Update(gameTime);
		}
		
		public override void Draw(GameTime gameTime) {
			var spriteBatch = ScreenManager.SpriteBatch;
			spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);

			spriteBatch.Draw(BgSpr, BgImgRect, zaldeZo.Gui.join.LevelManagement.Constant.Maincolors[ColorIndex]);
			spriteBatch.Draw(BorderSprite, BgImgRect, Color.White);	
			spriteBatch.DrawStringCenterInRectangle(TitleFont, Msg1, EndMsgHeading, Color.Black);
			spriteBatch.DrawStringCenterInRectangle(Font18, Msg2, EndMsgTxtRect, Color.Black);
									
			Fireworks.Draw(spriteBatch);			

			spriteBatch.End();
		   
			// The back buffer is darkened only while TransitionPosition is above zero, by 1 -
			// TransitionAlpha. For example, a TransitionAlpha of 0.25 fades it by 0.75.
			if (TransitionPosition > 0) {
				ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
			}
		}
		
		public override void Dispose() {
			var content = Content;
			if (content != null)
				content.Dispose();
		
			base.Dispose();
		}
		
	}
	
}
