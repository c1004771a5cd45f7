/*
 * Draws a static promotion page inside a ScrollView for one app chosen at random from a shared
 * list. LoadContent picks the app and loads its icon through the ContentManager passed in, so the
 * choice can change each time content is loaded. HandleInput and Update do nothing. Draw only
 * issues sprite calls and expects the caller to have begun the SpriteBatch.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using zaldeZo.Gui.Layout;
using GameStateManagement;
using PRIROVEX.Peripherals;
using Tool;
using zaldeZo.Gui;
using static PRIROVEX.AtlasManager;
using zaldeZo.Gui.join.LevelManagement;

namespace zaldeZo.Scenes.Menus
{
	public class OtherAppsPage : ScrollView
	{
		Rectangle BackgroundPosition = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
		Rectangle TitlePosition = new Rectangle(0, 40, 480, 64);
		/// <summary>
		/// Two pixels below TitlePosition. The shadow copy is drawn first in the highlight colour,
		/// so the black title drawn on top leaves an offset edge.
		/// </summary>
		Rectangle TitleShadowPosition = new Rectangle(0, 42, 480, 64);
		Rectangle CadreExterne = new Rectangle(57, 200, 375, 555);
		/// <summary>
		/// Inset 15 pixels on every side of CadreExterne (57 + 15 = 72, 375 - 30 = 345). The black
		/// outer frame therefore shows as a 15-pixel border around the white panel.
		/// </summary>
		Rectangle CadreInterne = new Rectangle(72, 215, 345, 525);
		Rectangle AppTitlePosition = new Rectangle(72, 254, 345, 64);
		/// <summary>
		/// A left edge of 240 - 128 = 112 with a width of 256 centres the icon on x = 240.
		/// </summary>
		Rectangle AppIconPosition = new Rectangle(240 - 128, 340, 256, 256);
		Rectangle AppStoreLinkPosition = new Rectangle(72, 675, 345, 36);

		Texture2D AppTexture;

		public static List<App> Apps;
		static Random rand;
		App CurrentApp;

		public OtherAppsPage() {
		}

		/// <summary>
		/// Built once for all instances. MATCH is listed twice, so with five entries it is picked
		/// two times in five.
		/// </summary>
		static OtherAppsPage() {
			List<App> apps = new List<App>();
			apps.Add(new App("MATCH", "OtherGames/TryMatchIcon", "00000000-0000-0000-0000-000000000001"));
			apps.Add(new App("MATCH", "OtherGames/TryMatchIcon", "00000000-0000-0000-0000-000000000001"));
			apps.Add(new App("CATCH", "OtherGames/TryCatchIcon", "00000000-0000-0000-0000-000000000002"));
			apps.Add(new App("FLIPSOMETILES", "OtherGames/TryFlipSomeTilesIcon", "00000000-0000-0000-0000-000000000003"));
			apps.Add(new App("LINK", "OtherGames/TryLinkIcon", "00000000-0000-0000-0000-000000000004"));
			Apps = apps;
			rand = new Random();
		}

		PRIROVEX.Sprite2D BgSpr;
		PRIROVEX.Sprite2D WhiteTex;
		SpriteFont TitleFont;
		SpriteFont LabelFont;
		
		public override void LoadContent(ContentManager Content) {			
			BgSpr = SharAtlasManager.GetSprite("background");
			WhiteTex =  SharAtlasManager.GetSprite("White");			
			TitleFont = Content.Load<SpriteFont>("fnt/score96");
			LabelFont = Content.Load<SpriteFont>("fnt/score32");
			// The upper bound of Next is exclusive, which gives an index from 0 to Apps.Count - 1.
			CurrentApp = Apps[rand.Next(0, Apps.Count)];
			AppTexture = Content.Load<Texture2D>(CurrentApp.IconUrl);
		}
		
		public override void HandleInput(InputState input) {
		}

		public override void Update(GameTime gameTime) {
		}

		/// <summary>
		/// Draw needs LoadContent to have run first, since CurrentApp and every texture are set
		/// there. Later calls cover earlier ones, so the frames sit over the background and the
		/// text over the frames.
		/// </summary>
		public override void Draw(SpriteBatch sb) {
			sb.Draw(BgSpr, BackgroundPosition, Color.White);
			sb.Draw(WhiteTex, CadreExterne, Color.Black);
			sb.Draw(WhiteTex, CadreInterne, Color.White);
			sb.DrawStringCenterInRectangle(TitleFont, "Try it !", TitleShadowPosition, Constant.StarCaseHighLight);
			sb.DrawStringCenterInRectangle(TitleFont, "Try it !", TitlePosition, Color.Black);
			sb.DrawStringCenterInRectangle(LabelFont, CurrentApp.Title, AppTitlePosition, Color.Black);
			sb.Draw(AppTexture, AppIconPosition, Color.White);
			sb.DrawStringCenterInRectangle(LabelFont, "visit Us!", AppStoreLinkPosition, Color.Black);
		}
	}
}
