/*
 * Moves a single rocket from its starting rectangle toward Destination. Each frame covers a
 * fraction of the remaining distance, so the rocket slows as it closes in. isEnd becomes true once
 * a frame's step falls to 3 pixels or less.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX.Helpers;
using MathF = PRIROVEX.Helpers.MathF;

namespace zaldeZo.EndAnimation
{
    public class Fusee
    {
        public Texture2D FuseeTexture;
        public Rectangle Position;
        public Point Destination;
        Vector2 RealPosition;
        /// <summary>
        /// Each step is the remaining distance times the elapsed milliseconds divided by TimeToGo.
        /// With 16 ms frames, each frame covers 6.4% of what is left.
        /// </summary>
        public double TimeToGo = 250;
        public bool isEnd = false;
        public Color Color;
        public Color DrawingColor;
        public void LoadContent(ContentManager Content)
        {
            FuseeTexture = Content.Load<Texture2D>("EndAnimation/Fusee");

            RealPosition = new Vector2(Position.Center.X, Position.Center.Y);
        }

        public void Update(GameTime gameTime)
        {

            var distanceX = Destination.X - RealPosition.X;
            var distanceY = Destination.Y - RealPosition.Y;


            var pixelDistance = MathF.Distance(Destination.X, Destination.Y, RealPosition.X, RealPosition.Y) / TimeToGo * gameTime.ElapsedGameTime.TotalMilliseconds;

            // On the final step, only the float position snaps to Destination; the Position
            // rectangle keeps the previous frame's value.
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
            DrawingColor = Color;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Drawn with a fixed light gray tint, whatever its Color is.
            spriteBatch.Draw(FuseeTexture, Position, Color.LightGray);
        }
    }
}
