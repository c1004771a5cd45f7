/*
 * Runs a fireworks display in which rockets rise from the bottom edge and each one bursts into
 * particles of its own color on arrival. LoadContent stores the content manager and launches the
 * first rocket. Each Update then advances the live rockets and particles and drops the finished
 * ones. Every rocket that ended becomes an explosion, and a new rocket is launched whenever the
 * countdown runs out. Draw renders rockets before particles, so bursts appear on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using PRIROVEX.Helpers;
using MathF = PRIROVEX.Helpers.MathF;

namespace zaldeZo.EndAnimation
{
    public class FireworksAnimation
    {
        /// <summary>
        /// Palette shared by all instances; each rocket takes one entry at random and passes it on
        /// to its particles.
        /// </summary>
        public static List<Color> FuseeColors;
        static FireworksAnimation()
        {
            FuseeColors = new List<Color>();
            FuseeColors.Add(Color.White);
            FuseeColors.Add(Color.Gold);
            FuseeColors.Add(new Color(255, 51, 0));
            FuseeColors.Add(new Color(0, 204, 0));
            FuseeColors.Add(new Color(0, 153, 255));
           
        }

        ContentManager Content;

        public void LoadContent(ContentManager content)
        {
            Content = content;
            CreateFusee();
        }

        private Random random = new Random();

        /// <summary>
        /// Countdown in milliseconds. Because it starts at 0, the first Update launches a second
        /// rocket straight after the one from LoadContent.
        /// </summary>
        double timeBeforeNextFuse = 0;

        List<Particule> Particules = new List<Particule>();
        List<Fusee> Fusees = new List<Fusee>();

        public void Update(GameTime gameTime)
        {
           
             
            List<Particule> particuleToRemove = new List<Particule>();

            foreach (Particule particule in Particules)
            {
                // A particle that finished during the previous Update is removed here instead of
                // being updated again.
                if(particule.isEnd)
                {
                    particuleToRemove.Add(particule);
                }
                else
                {
                   particule.Update(gameTime);
                }
                    
            }

            foreach (Particule item in particuleToRemove)
            {
                Particules.Remove(item);
            }

            List<Fusee> fuseeToRemove = new List<Fusee>();

            foreach (Fusee fusee in Fusees)
            {
                if (fusee.isEnd)
                {
                    fuseeToRemove.Add(fusee);
                }
                else
                {
                    fusee.Update(gameTime);
                }
                   
            }

            foreach (Fusee item in fuseeToRemove)
            {
                Fusees.Remove(item);
                // The burst is centered on the rocket's last Position rectangle.
                CreateExplosion(item);
                zaldeZo.Audio.AudioEffectManager.PlayExplosion();
            }

                timeBeforeNextFuse -= gameTime.ElapsedGameTime.TotalMilliseconds;

            if (timeBeforeNextFuse <= 0)
            {
                CreateFusee();

                // Next's upper bound is exclusive, so the next launch follows after 120 to 499 ms
                // of game time.
                timeBeforeNextFuse = random.Next(120, 500);
            }
        }

        public void CreateExplosion(Fusee fusee)
        {
            int minSpeed = 0;
            // maxSpeed is 90 to 219. It bounds both how far particles fly and, through the next
            // line, how many there are.
            int maxSpeed = random.Next(90, 220);

            // For example, maxSpeed 150 gives 100 to 249 particles.
            int particuleNumber = 100 + random.Next(maxSpeed);

            for (int i = 0; i < particuleNumber; i++)
            {
                // speed is the distance in pixels from the burst center to the particle's
                // destination. Every particle reaches its target on the same time curve, so
                // farther targets move faster.
                int speed = random.Next(minSpeed, maxSpeed);

                double radian = MathF.DegreeToRadian(random.Next(360));

                double x = Math.Cos(radian) * speed;
                double y = Math.Sin(radian) * speed;

                Particule particule = new Particule();
                particule.Color = fusee.Color;

                // Each Math.Floor term is 0, because random.Next(n) / n is always below 1, so
                // every particle is 2 by 2 pixels.
                particule.Position = new Rectangle(fusee.Position.Center.X, fusee.Position.Center.Y, (int)(2 + Math.Floor((random.Next(2) / 2f)) + Math.Floor((random.Next(4) / 4f)) + Math.Floor((random.Next(8) / 8f))), (int)(2 + Math.Floor((random.Next(2) / 2f)) + Math.Floor((random.Next(4) / 4f)) + Math.Floor((random.Next(8) / 8f))));
                particule.Destination = new Point((int)(fusee.Position.Center.X + x), (int)(fusee.Position.Center.Y + y));

                particule.LoadContent(Content);
                Particules.Add(particule);
            }

        }

       public void CreateFusee()
        {
            Fusee fusee = new Fusee();

            int index = random.Next(FuseeColors.Count());

            fusee.Color = FuseeColors[index];
            // Starts at x 40 to 459, with its top at the bottom edge of the screen, and measures 7
            // by 20.
            fusee.Position = new Rectangle(random.Next(40, 460), Globals.SCR_HEIGHT, 7, 20);
            // The target drifts -20 to 19 pixels sideways and sits 200 to 699 pixels above the
            // start.
            fusee.Destination = new Point(fusee.Position.X + random.Next(-20, 20),  fusee.Position.Y - 200 - random.Next(0, 500));

            // Position must be set before LoadContent, which takes the rocket's float position
            // from Position.Center.
            fusee.LoadContent(Content);
            Fusees.Add(fusee);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (Fusee fusee in Fusees)
            {
                fusee.Draw(spriteBatch);
            }
            foreach (Particule particule in Particules)
            {
                particule.Draw(spriteBatch);
            }
        }

    }
}
