/*
 * A ScrollView page that advertises another app. It picks one entry at random from a shared static
 * list and draws a framed card with a title, the app's name and its icon. The static constructor
 * fills the list and the shared Random once per process. LoadContent draws from both each time it
 * runs, so the app shown can change on every load. Draw expects its caller to have begun the
 * SpriteBatch, because it never calls Begin or End itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaldeZo.Gui.Layout;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Tool;
using zaldeZo.Gui.join.Constants;
using zaldeZo.Gui.join.LevelManagement;
using GameStateManagement;

namespace zaldeZo.Gui.join.Menus
{
    public class OtherAppsPage: ScrollView
    {
        Texture2D BackgroundTexture;
        Rectangle BackgroundPosition = new Rectangle(0, 0, 480, 800);
        Rectangle TitlePosition = new Rectangle(0, 40, 480, 64);
        /// <summary>
        /// The shadow rectangle sits 2 px below TitlePosition.
        /// </summary>
        Rectangle TitleShadowPosition = new Rectangle(0, 42, 480, 64);

        

        /// <summary>
        /// The inner frame is inset 15 px on every side of the outer one (57 + 15 = 72, 375 − 30 =
        /// 345, 555 − 30 = 525), which leaves a 15 px black border when both are filled.
        /// </summary>
        Rectangle CadreExterne = new Rectangle(57, 200, 375, 555);
        Rectangle CadreInterne = new Rectangle(72, 215, 345, 525);
        Rectangle AppTitlePosition = new Rectangle(72, 254, 345, 64);
        Rectangle AppIconPosition = new Rectangle(112, 340, 256, 256);
        Rectangle AppStoreLinkPosition = new Rectangle(72, 675, 345, 36);

        Texture2D WhiteTexture;
        /// <summary>
        /// Each entry holds a display title, a content asset path for its icon and an identifier
        /// string, in that order.
        /// </summary>
        public static List<App> Apps;
        static Random rand;
        Texture2D AppTexture;
        App CurrentApp;
        SpriteFont TitleFont;
        SpriteFont LabelFont;

        #region static constructor
        /// <summary>
        /// Runs once, before first use of the class, so every page instance shares the same list
        /// and Random.
        /// </summary>
        static OtherAppsPage()
        {
            Apps = new List<App>();
            Apps.Add(new App("MATCH", "OtherGames/TryMatchIcon", "MATCH_APP_ID"));
            Apps.Add(new App("MATCH", "OtherGames/TryMatchIcon", "MATCH_APP_ID"));
            Apps.Add(new App("CATCH", "OtherGames/TryCatchIcon", "CATCH_APP_ID"));
            Apps.Add(new App("FLIPSOMETILES", "OtherGames/TryFlipSomeTilesIcon", "FLIPSOMETILES_APP_ID"));
            Apps.Add(new App("LINK", "OtherGames/TryLinkIcon", "LINK_APP_ID"));
            rand = new Random();
        }
        #endregion

        public override void LoadContent(ContentManager Content)
        {
            BackgroundTexture = Content.Load<Texture2D>("background");

            TitleFont = Content.Load<SpriteFont>("fnt/score96");
            LabelFont = Content.Load<SpriteFont>("fnt/score32");
            WhiteTexture = Content.Load<Texture2D>("White");
            // Random.Next(0, Count) returns 0 to Count − 1, so any list index can be chosen. Count
            // must be above zero or the call throws.
            CurrentApp = Apps[rand.Next(0,Apps.Count)];
            // The icon path is used directly as the asset name, so it must match a compiled
            // content asset.
            AppTexture = Content.Load<Texture2D>(CurrentApp.IconUrl);
        }

        public override void HandleInput(InputState input)
        {
            

            #region check for touches
            foreach (GestureSample gesture in input.Gestures)
            {
                switch (gesture.GestureType)
                {
                    case GestureType.Tap:
                        if (CadreExterne.Contains(gesture.Position.X, gesture.Position.Y))
                        {
                            
                        }
                       break;
                }
            }
            #endregion
        }

        public override void Update(GameTime gameTime)
        {
            
        }

        /// <summary>
        /// One white texture is tinted black for the outer frame, then white for the inner one.
        /// Drawing in that order lets the inner fill cover all but the border.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(BackgroundTexture, BackgroundPosition, Color.White);
            spriteBatch.Draw(WhiteTexture, CadreExterne, Color.Black);
            spriteBatch.Draw(WhiteTexture, CadreInterne, Color.White);
            // The highlight-coloured copy, 2 px lower, shows under the black title as a shadow.
            Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont, "Try it !", TitleShadowPosition, Constant.StarCaseHighLight);
            Utils.DrawStringCenterInRectangle(spriteBatch, TitleFont, "Try it !", TitlePosition, Color.Black);
            Utils.DrawStringCenterInRectangle(spriteBatch, LabelFont, CurrentApp.Title, AppTitlePosition, Color.Black);
            spriteBatch.Draw(AppTexture, AppIconPosition, Color.White);
            Utils.DrawStringCenterInRectangle(spriteBatch, LabelFont, "visit Us!", AppStoreLinkPosition, Color.Black);

        }
    }
}
