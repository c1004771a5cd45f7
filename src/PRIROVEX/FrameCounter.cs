/*
 * A game component that counts updates and draws over one-second windows and draws the last
 * window's frame count as "FPS" text. Update adds the elapsed game time and, once it passes a
 * second, publishes the counters and resets them. Draw counts visible frames and, in SpriteBatch
 * mode, draws the text with its own SpriteBatch in a separate Begin/End pair. The figure shown is
 * the previous second's count, so it reads 0 during the first second.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PRIROVEX {

    public class FrameCounter : DrawableGameComponent {
        private TimeSpan elapsedTime = TimeSpan.Zero;
        private int frameCounter = 0;
        private int frameRate = 0;
        private int drawCounter = 0;
        private int drawPerSec = 0;
        private int updateCounter = 0;
        private int updatePerSec = 0;
        private float scale = 0.3f;
        private Color color = Color.White;
        private Vector2 position = new Vector2(10f, 10f);
        //SpriteBatch used to draw the text.
        private SpriteBatch spriteBatch;
        private SpriteFont spriteFont;

        //Controls if we're showing debug text
        public FrameRateDrawMode DrawMode { get; set; }

        public float Scale {
            get { return scale; }
            set { scale = value; }
        }

        public Color Color {
            get { return color; }
            set { color = value; }
        }

        public Vector2 Position {
            get { return position; }
            set { position = value; }
        }

        public SpriteFont SpriteFont {
            set { spriteFont = value; }
        }

        public FrameCounter(Game game, SpriteFont Font, Microsoft.Xna.Framework.Graphics.GraphicsDevice graphics) : base(game) {
            spriteFont = Font;
            spriteBatch = new SpriteBatch(graphics);
        }

        //The update method from the GameComponent.
        public override void Update(GameTime gameTime) {
            //Update the elapsed time.
            elapsedTime += gameTime.ElapsedGameTime;

            //Check if a second has elapsed.
            if (elapsedTime > TimeSpan.FromSeconds(1)) {
                // Subtracting one second instead of resetting to zero carries the overshoot into
                // the next window, so windows don't drift.
                elapsedTime -= TimeSpan.FromSeconds(1);
                frameRate = frameCounter;
                frameCounter = 0;
                updatePerSec = updateCounter;
                updateCounter = 0;
                drawPerSec = drawCounter;
                drawCounter = 0;
            }
            // Counted after the rollover, so the update that closes a window counts toward the
            // next one.
            updateCounter++;
        }

        //The draw method from the DrawableGameComponent.
        public override void Draw(GameTime gameTime) {
            if (!Visible)
                return;

            // Frames skipped while Visible is false aren't counted, so the displayed rate falls to
            // 0 after a hidden second.
            frameCounter++;
            drawCounter++;

            //CPU method calls... (possibly expensive)
            string fps = string.Format("FPS: {0}", frameRate);
            if (DrawMode == FrameRateDrawMode.SpriteBatch) {
                // Uses its own SpriteBatch, drawn at rotation 0 with the origin at the top-left
                // and scaled by Scale (0.3 by default).
                spriteBatch.Begin();
                spriteBatch.DrawString(spriteFont, fps, position, color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                spriteBatch.End();
            }
        }
    }
}
