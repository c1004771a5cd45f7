/*
 * Moves one burst particle from the explosion center toward Destination, covering a fraction of
 * the remaining distance each frame. It marks itself finished once a frame's step falls to 3
 * pixels or less. It is drawn as a white texture tinted with the color copied in Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using PRIROVEX.Helpers;
using MathF = PRIROVEX.Helpers.MathF;

namespace zaldeZo.EndAnimation
{
    public class Particule
    {
        public Texture2D ParticuleTexture;
        public Rectangle Position;
        public Point Destination;
        /// <summary>
        /// Holds -1, -1 until LoadContent seeds it from Position.Center, so Position must be set
        /// first.
        /// </summary>
        Vector2 RealPosition = new Vector2(-1, -1);
        /// <summary>
        /// Shorter than a rocket's 250, so particles close in faster; at 16 ms frames, each step
        /// covers about 10.7% of the remaining distance.
        /// </summary>
        public double TimeToGo = 150;
        public bool isEnd = false;
        public Color Color;
        public Color DrawingColor;

        public void LoadContent(ContentManager Content)
        {
            ParticuleTexture = Content.Load<Texture2D>("White");

            RealPosition = new Vector2(Position.Center.X, Position.Center.Y);
        }

        public void Update(GameTime gameTime)
        {

            var distanceX = Destination.X - RealPosition.X;
            var distanceY = Destination.Y - RealPosition.Y;


            var pixelDistance = MathF.Distance(Destination.X, Destination.Y, RealPosition.X, RealPosition.Y) / TimeToGo * gameTime.ElapsedGameTime.TotalMilliseconds;

            // At 16 ms frames, the step is 3 pixels or less once roughly 28 pixels remain, so the
            // last stretch is skipped in one snap.
            if (3 >= pixelDistance)
            {
                RealPosition.X = Destination.X;
                RealPosition.Y = Destination.Y;
                isEnd = true;
            }
            else
            {
                float rotation = (float)Math.Atan2(distanceY, distanceX);
                double x = Math.Cos(rotation) * pixelDistance;
                double y = Math.Sin(rotation) * pixelDistance;

                RealPosition.X = (float)(RealPosition.X + x);
                RealPosition.Y = (float)(RealPosition.Y + y);

                Position = new Rectangle((int)(RealPosition.X - Position.Width / 2f), (int)(RealPosition.Y - Position.Height / 2f), Position.Width, Position.Height);
            }

            
            // Until the first Update, DrawingColor is the default transparent color, so a newly
            // created particle draws nothing until it has been updated once.
            DrawingColor = Color;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(ParticuleTexture, Position, DrawingColor);
        }
    }
}
