/*
 * Static helpers for rectangle geometry and 2D drawing: building rectangles around a centre point,
 * filling rectangles with a cached one-pixel texture, and drawing text aligned left, centred or
 * right in a rectangle. The text helpers measure the string with the font, scale that size when a
 * scale is given, and work out the top-left position from it. An optional shadow draws the same
 * text in black, 2 pixels down and right, before the main text. Every text helper returns without
 * drawing when the string is null. All drawing goes through the caller's SpriteBatch, between its
 * Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tool {
    public static class Utils {
        // Converts ANGLE Degree => RADIAN
        public static double DegreeToRadian(double angle) {
            // For example, 90 gives PI * 90 / 180 = PI / 2, about 1.5708.
            return System.Math.PI * angle / 180.0;
        }

        public static Rectangle buildCenteredRectangle(Rectangle r, Vector2 p, int width, int height) {
            // r is a struct copy, so only the local copy is changed. width / 2 is integer
            // division: p=(100,50), width=31, height=10 gives X=(int)(100-15)=85 and Y=45.
            r.X = (int)(p.X - width / 2);
            r.Y = (int)(p.Y - height / 2);
            r.Width = width;
            r.Height = height;
            return r;
        }

        public static Rectangle buildMarginCenteredRectangle(Rectangle r, Vector2 p, int width, int height, int PercentMargin) {
            // Scales the size by PercentMargin percent and centres it: p=(100,100), width=200,
            // PercentMargin=50 gives X=50 and Width=100. The offset uses float math but Width and
            // Height use integer math, so with width 201 the offset is 50.25 (X=49) while Width
            // truncates to 100.
            r.X = (int)(p.X - width / 2.0f * PercentMargin / 100.0f);
            r.Y = (int)(p.Y - height / 2.0f * PercentMargin / 100.0f);
            r.Width = width * PercentMargin / 100;
            r.Height = height * PercentMargin / 100;
            return r;
        }

        // One white pixel per device, tinted at each draw, so drawing makes no new texture.
        static Texture2D pixel;

        static Texture2D Pixel(GraphicsDevice graphics) {
            // A texture belongs to the device it was made on, so a new one is built when none
            // exists or a different device is passed; alternating between two devices rebuilds it
            // on each switch.
            if (pixel == null || pixel.GraphicsDevice != graphics) {
                pixel = new Texture2D(graphics, 1, 1);
                // White, so the draw colour tints it to exactly that colour.
                pixel.SetData(new[] { Color.White });
            }
            return pixel;
        }

        /// <summary>
        /// Draws a filled rectangle in the given colour
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="color"></param>
        public static void DrawRectangle(GraphicsDevice graphics, SpriteBatch spriteBatch, Rectangle rectangle, Color color) {
            // The 1x1 texture is stretched over the whole rectangle.
            spriteBatch.Draw(Pixel(graphics), rectangle, color);
        }

        public static void DrawRectangle(SpriteBatch spriteBatch, Rectangle rectangle, Color color) {
            // Takes the device from the batch, so callers don't pass it.
            spriteBatch.Draw(Pixel(spriteBatch.GraphicsDevice), rectangle, color);
        }

        public static void DrawString(SpriteBatch spriteBatch, SpriteFont font, string texte, Vector2 position, Color color) {
            if (texte == null)
                return;

            spriteBatch.DrawString(font, texte, position, color);
        }

        public static void DrawStringCenterInRectangle(this SpriteBatch spriteBatch, SpriteFont font, string texte, Rectangle r, Color color) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            // r=(0,0,200,100) with text measuring 80x20 gives x=100-40=60 and y=50-10=40. r.Width
            // / 2 is integer division, so an odd width loses half a pixel.
            var x = r.X + r.Width / 2 - size.X / 2;
            var y = r.Y + r.Height / 2 - size.Y / 2;

            spriteBatch.DrawString(font, texte, new Vector2(x, y), color);
        }

        public static void DrawStringCenterInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, float scale, Rectangle r, Color color) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            // MeasureString returns the unscaled size, so it is scaled here to match the drawn
            // glyphs: scale 2 turns 80x20 into 160x40, and x becomes r.X + r.Width/2 - 80.
            size.X = size.X * scale;
            size.Y = size.Y * scale;
            var x = r.X + r.Width / 2 - size.X / 2;
            var y = r.Y + r.Height / 2 - size.Y / 2;

            // The origin is zero, so scale grows the text from its top-left corner, matching the
            // offset computed above.
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public static void DrawStringCenterInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, Rectangle r, Color color, bool shadow) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            var x = r.X + r.Width / 2 - size.X / 2;
            var y = r.Y + r.Height / 2 - size.Y / 2;

            // The shadow is drawn first so the main text lands on top of it, and it is black
            // whatever color is.
            if (shadow)
                spriteBatch.DrawString(font, texte, new Vector2(x + 2, y + 2), Color.Black);
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color);
        }

        public static void DrawStringCenterInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, float scale, Rectangle r, Color color, bool shadow) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            size.X = size.X * scale;
            size.Y = size.Y * scale;
            var x = r.X + r.Width / 2 - size.X / 2;
            var y = r.Y + r.Height / 2 - size.Y / 2;

            if (shadow)
                spriteBatch.DrawString(font, texte, new Vector2(x + 2, y + 2), Color.Black, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public static void DrawStringCenterInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, float scale, Rectangle r, Color color, bool shadow, float alpha) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            size.X = size.X * scale;
            size.Y = size.Y * scale;
            var x = r.X + r.Width / 2 - size.X / 2;
            var y = r.Y + r.Height / 2 - size.Y / 2;

            // Color times alpha scales every channel, alpha included, so 0.5 fades both the shadow
            // and the text by half.
            if (shadow)
                spriteBatch.DrawString(font, texte, new Vector2(x + 2, y + 2), Color.Black * alpha, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color * alpha, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public static void DrawStringLeftInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, Rectangle r, Color color) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            // Left edge of r, vertically centred; text wider than r runs past its right edge.
            var x = r.X;
            var y = r.Y + r.Height / 2 - size.Y / 2;

            spriteBatch.DrawString(font, texte, new Vector2(x, y), color);
        }

        public static void DrawStringLeftInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, Rectangle r, Color color, bool shadow) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            var x = r.X;
            var y = r.Y + r.Height / 2 - size.Y / 2;
            if (shadow)
                spriteBatch.DrawString(font, texte, new Vector2(x + 2, y + 2), Color.Black);
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color);
        }

        public static void DrawStringLeftInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, float scale, Rectangle r, Color color, bool shadow) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            size.X = size.X * scale;
            size.Y = size.Y * scale;
            var x = r.X;
            var y = r.Y + r.Height / 2 - size.Y / 2;
            if (shadow)
                spriteBatch.DrawString(font, texte, new Vector2(x + 2, y + 2), Color.Black, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public static void DrawStringRightInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, Rectangle r, Color color) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            // x = r.X + r.Width - width: r=(0,0,200,100) with an 80-wide string gives x=120. Text
            // wider than r starts left of r.X.
            var x = r.X + r.Width - size.X;
            var y = r.Y + r.Height / 2 - size.Y / 2;

            spriteBatch.DrawString(font, texte, new Vector2(x, y), color);
        }

        public static void DrawStringRightInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, Rectangle r, Color color, bool shadow) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            var x = r.X + r.Width - size.X;
            var y = r.Y + r.Height / 2 - size.Y / 2;
            // The shadow sits 2 pixels right of the text, so it extends 2 pixels past r's right
            // edge.
            if (shadow)
                spriteBatch.DrawString(font, texte, new Vector2(x + 2, y + 2), Color.Black);
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color);
        }

        public static void DrawStringRightInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, float scale, Rectangle r, Color color, bool shadow) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            size.X = size.X * scale;
            size.Y = size.Y * scale;
            // Uses the scaled width: scale 0.5 on an 80-wide string gives x = r.X + r.Width - 40.
            var x = r.X + r.Width - size.X;
            var y = r.Y + r.Height / 2 - size.Y / 2;
            if (shadow)
                spriteBatch.DrawString(font, texte, new Vector2(x + 2, y + 2), Color.Black, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public static void DrawStringRightInRectangle(SpriteBatch spriteBatch, SpriteFont font, string texte, float scale, Rectangle r, Color color, bool shadow, float alpha) {
            if (texte == null)
                return;

            var size = font.MeasureString(texte);
            size.X = size.X * scale;
            size.Y = size.Y * scale;
            var x = r.X + r.Width - size.X;
            var y = r.Y + r.Height / 2 - size.Y / 2;
            if (shadow)
                spriteBatch.DrawString(font, texte, new Vector2(x + 2, y + 2), Color.Black * alpha, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, texte, new Vector2(x, y), color * alpha, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
    }
}
