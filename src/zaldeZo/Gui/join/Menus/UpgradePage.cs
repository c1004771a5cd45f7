/*
 * A ScrollView page that draws a full-screen Upgrade image and hit-tests taps against a buy area
 * near the bottom of the screen. When a tap lands there, it checks Tool.TrialUtils.IsTrial.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace zaldeZo.Gui.join.Menus
{
    public class UpgradePage : zaldeZo.Gui.Layout.ScrollView
    {
        public Texture2D BackgroundTexture;
        public Rectangle BackgroundPosition;

        public Rectangle BuyLink;

        public UpgradePage()
        {
            BackgroundPosition = new Rectangle(0, 0, 480, 800);
            // Covers x 120 to 339 and y 657 to 752.
            BuyLink = new Rectangle(120, 657, 220, 96);
        }

        public override void LoadContent(ContentManager Content)
        {
            BackgroundTexture = Content.Load<Texture2D>("Upgrade");
        }
        public override void HandleInput(GameStateManagement.InputState input)
        {
            foreach (var g in input.Gestures)
            {
                if (g.GestureType == GestureType.Tap)
                    if (BuyLink.Contains(g.Position.X, g.Position.Y))
                        if (Tool.TrialUtils.IsTrial)
                        {
                        }

            }
        }

        public override void Update(GameTime gameTime)
        {
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // There is no Begin or End here, so the SpriteBatch must already be begun when this is
            // called.
            spriteBatch.Draw(BackgroundTexture, BackgroundPosition, Color.White);
        }
    }
}
