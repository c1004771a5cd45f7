/*
 * Flies collected pickups into a row of fixed slots and draws the slots that are still empty. The
 * constructor lays out one 40×40 slot per expected pickup. StartAnimForStar gives each pickup the
 * leftmost free slot, Update moves every unfinished pickup 30 px per call toward its slot while
 * shrinking it, and Draw paints the remaining slots and then the moving pickups. Initialise must
 * run before Draw so that the slot sprite is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaldeZo.Gui.join.LevelManagement.LevelItems;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX;
using static PRIROVEX.AtlasManager;
using PRIROVEX.Helpers;

namespace zaldeZo.Gui.join
{
    public class StarAnimation
    {
        public List<MovingStar> MovingStars = new List<MovingStar>();

        public List<Rectangle> FinalDestinations;

        private const float Speed = 30f;

        private Sprite2D CollectitbleSprite;
        public StarAnimation(int nbStar)
        {
            this.FinalDestinations = new List<Rectangle>();
            int totalWidth = 50 * nbStar;
            for (int i = 0; i < nbStar; i++)
            {
                // Slots are 50 px apart and centred around x = 240. For nbStar = 3, totalWidth is
                // 150 and the slots start at x = 165, 215 and 265.
                this.FinalDestinations.Add(new Rectangle(240 - totalWidth / 2 + 50 * i, 140, 40, 40));
            }
        }
        public void Initialise(ContentManager Content, int level)
        {
            CollectitbleSprite = SharAtlasManager.GetSprite("collect3");            
        }
        public void StartAnimForStar(PickUp pickUp)
        {
            // Slots are handed out left to right. A call after all slots are taken throws, because
            // First() on an empty list raises InvalidOperationException.
            Rectangle destination = this.FinalDestinations.First();
            this.FinalDestinations.Remove(destination);
            this.MovingStars.Add(new MovingStar(pickUp, destination));
        }
        public void Update(GameTime gameTime)
        {
            foreach (MovingStar current in this.MovingStars)
            {
                if (!current.DestinationReach)
                {
                    // The heading comes from the fixed origin-to-destination line, so it is the
                    // same every frame; the speed is per call, not per elapsed millisecond.
                    float dx = current.Destination.Center.X - current.Origine.Center.X;
                    float dy = current.Destination.Center.Y - current.Origine.Center.Y;
                    float angle = (float)Math.Atan2(dy, dx);
                    float stepX = (float)(Math.Cos(angle) * Speed);
                    float stepY = (float)(Math.Sin(angle) * Speed);
                    current.RealPosition.X = current.RealPosition.X + stepX;
                    current.RealPosition.Y = current.RealPosition.Y + stepY;
                    current.PickUp.Location.X = (int)(current.RealPosition.X - current.PickUp.Location.Width / 2f);
                    current.PickUp.Location.Y = (int)(current.RealPosition.Y - current.PickUp.Location.Height / 2f);
                    double totalDistance = PRIROVEX.Helpers.MathF.Distance(current.Destination.Center.X, current.Destination.Center.Y, current.Origine.Center.X, current.Origine.Center.Y);
                    double remainingDistance = PRIROVEX.Helpers.MathF.Distance(current.Destination.Center.X, current.Destination.Center.Y, current.RealPosition.X, current.RealPosition.Y);
                    // Once the remaining distance grows, the pickup has passed its slot, so it
                    // snaps exactly onto the destination and stops moving.
                    if (remainingDistance > current.derniereDistanceRestante)
                    {
                        current.DestinationReach = true;
                        current.PickUp.Location = current.Destination;
                    }
                    else
                    {
                        current.derniereDistanceRestante = remainingDistance;
                        float ratio = (float)(remainingDistance / totalDistance);
                        // The size shrinks with the remaining fraction of the distance. With a 40
                        // px origin and a 40 px destination, halfSize starts at 20 + 20 = 40 (80
                        // px wide) and ends near 20 (40 px wide).
                        int halfSize = (int)(current.Destination.Width / 2f + ratio * current.Origine.Width / 2f);
                        current.PickUp.Location = new Rectangle(current.PickUp.Location.Center.X - halfSize, current.PickUp.Location.Center.Y - halfSize, halfSize * 2, halfSize * 2);
                    }
                }
            }
        }
        public void Draw(SpriteBatch spriteBatch, int dx, int dy)
        {            
            // Free slots are drawn as 32×32 squares centred in their 40×40 rectangles and moved by
            // dx, dy, since the two offsets cancel each other.
            foreach (Rectangle final in this.FinalDestinations)
            {
                Rectangle position = new Rectangle(final.X, final.Y, final.Width, final.Height);
                position.X += dx;
                position.Y += dy;
                position.Inflate(-4, -4);
                position.Offset(2, 2);
                position.Offset(-2, -2);
                spriteBatch.Draw(this.CollectitbleSprite, position, Color.White);
            }
            // A taken slot still shows its slot sprite, with the pickup drawn on top of it.
            foreach (MovingStar current in this.MovingStars)
            {
                Rectangle position2 = new Rectangle(current.Destination.X, current.Destination.Y, current.Destination.Width, current.Destination.Height);
                position2.X += dx;
                position2.Y += dy;
                position2.Inflate(-4, -4);
                position2.Offset(2, 2);
                position2.Offset(-2, -2);
                spriteBatch.Draw(this.CollectitbleSprite, position2, Color.White);
                current.PickUp.Draw(spriteBatch, dx, dy);
            }
        }
    }
}
