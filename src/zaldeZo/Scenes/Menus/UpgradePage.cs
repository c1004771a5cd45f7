/*
 * A scroll-view page that draws a full-screen background sprite from the shared atlas and checks
 * taps against a fixed buy rectangle near the bottom of the screen. It relies on its host scroll
 * manager to call LoadContent before Draw, because the sprite is assigned there.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using zaldeZo.Gui.Layout;
using Microsoft.Xna.Framework.Input.Touch;
using GameStateManagement;
using PRIROVEX;

namespace zaldeZo.Scenes.Menus
{
    public class UpgradePage : ScrollView
    {
        #region Fields

        public Texture2D BackgroundTexture;
        public Rectangle BackgroundPosition;
        /// <summary>
        /// A 220 by 96 rectangle at (120, 657); only taps inside it are considered.
        /// </summary>
        public Rectangle BuyLink;
        

        public Sprite2D BgSprite;


        #endregion

        #region Initialization

        public UpgradePage()
            : base()
        {

            BackgroundPosition = new Rectangle(0, 0, Globals.SCR_WIDTH, Globals.SCR_HEIGHT);
            BuyLink = new Rectangle(120, 657, 220, 96);


        }

        /// <summary>
        /// The ContentManager argument is not used; the sprite comes from the shared atlas.
        /// </summary>
        public override void LoadContent(ContentManager Content)
        {
            BgSprite = AtlasManager.SharAtlasManager.GetSprite("background");
        }
        #endregion

        #region HandleInput

        public override void HandleInput(InputState input)
        {
            foreach (GestureSample gesture in input.Gestures)
            {
                if (gesture.GestureType == GestureType.Tap)
                {

                    // Tap positions are truncated to integers, so a tap at (119.9, 700) becomes
                    // (119, 700) and falls just outside the rectangle.
                    if (BuyLink.Contains((int)gesture.Position.X, (int)gesture.Position.Y))
                    {
                        _ = Tool.TrialUtils.IsTrial;
                    }
                }
            }
        }

        #endregion

        #region Update


        /// <summary>
        /// The page has no per-frame state, so updating does nothing.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
        }
        #endregion

        #region Draw

        /// <summary>
        /// Draws into a batch that the caller has already begun.
        /// </summary>
        public override void Draw(SpriteBatch sb)
        {
            sb.Draw(BgSprite, BackgroundPosition, Color.White);
        }
        #endregion

    }
}
