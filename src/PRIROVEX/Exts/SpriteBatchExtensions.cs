/*
 * Extension methods on SpriteBatch for common 2D drawing: centering strings and textures on a
 * point, beginning a batch with a transform, stacking lines of text downward, and stretching a
 * nine-slice texture over a rectangle. The draw methods need a batch that is already begun, for
 * example through the Begin overload here, and none of them keep state between calls.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace PRIROVEX.Exts
{
    /// <summary>
    /// Additional extensions for sprite drawing
    /// </summary>
    public static class SpriteBatchExtensions
    {
        /// <summary>
        /// Draws centered string
        /// </summary>
        public static void DrawStringCentered(this SpriteBatch batch, SpriteFont font, string value, Vector2 position, Color color, float scale)
        {
            // The origin is half the unscaled measured size, and SpriteBatch applies the origin
            // before scaling, so the text stays centered on position at any scale.
            Vector2 origin = font.MeasureString(value) / 2;
            batch.DrawString(font, value, position, color, 0f, origin, scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Begins sprite batch
        /// </summary>
        public static void Begin(this SpriteBatch batch, Matrix transform)
        {
            // Uses deferred ordering and passes null for blend, sampler, depth-stencil, rasterizer
            // and effect, so the library defaults apply and only the transform matrix is
            // customized.
            batch.Begin(SpriteSortMode.Deferred,
                null, null, null, null, null, transform);
        }

        /// <summary>
        /// Draws centered texture
        /// </summary>
        public static void DrawCentered(this SpriteBatch batch, Texture2D texture, Vector2 position, Color color, 
            float rotation = 0, float scale = 1)
        {
            // GetOrigin halves width and height with integer division, so a 33 by 33 texture
            // pivots at (16, 16), half a pixel off its true center.
            batch.Draw(texture, position, null, color, rotation, texture.GetOrigin(), scale, SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Draws multiple textes from top to bottom
        /// </summary>
        public static void DrawTexts(this SpriteBatch batch, IEnumerable<string> texts,
            SpriteFont font, Vector2 pos, Color color, float scale = 0.25f, int space = 4)
        {
            // Positions are truncated to whole pixels, so every line starts on an integer
            // coordinate.
            int y = (int)pos.Y;
            int x = (int)pos.X;

            foreach (var text in texts)
            {
                Vector2 size = font.MeasureString(text) * scale;
                batch.DrawString(font, text, new Vector2(x, y), color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                // Advances by the scaled line height plus the gap: a 40-pixel-tall line at scale
                // 0.25 moves the next line down 10 + 4 = 14 pixels.
                y += (int)size.Y + space;
            }
        }

        /// <summary>
        /// Draws 9 sliced textures withouth scaling
        /// </summary>
        public static void DrawNineSliced(this SpriteBatch batch, Texture2D texture, Rectangle targetBounds, Color color)
        {
            // The texture is treated as a 3 by 3 grid of square cells whose side comes from the
            // width alone; a 48-pixel-wide texture gives 16-pixel cells at offsets 0, 16 and 32.
            int borderSize = texture.Width / 3;

            #region corners
            Rectangle topLeftRect = new Rectangle(0, 0, borderSize, borderSize);
            Rectangle topRightRect = new Rectangle(borderSize * 2, 0, borderSize, borderSize);
            Rectangle bottomLeftRect = new Rectangle(0, borderSize * 2, borderSize, borderSize);
            Rectangle bottomRightRect = new Rectangle(borderSize * 2, borderSize * 2, borderSize, borderSize);

            // Corners use the position overload, so each is drawn at native size into its corner
            // of targetBounds.
            Vector2 topLeftPos = new Vector2(targetBounds.X, targetBounds.Y);
            batch.Draw(texture, topLeftPos, topLeftRect, color);

            Vector2 topRightPos = new Vector2(targetBounds.X + targetBounds.Width - borderSize, targetBounds.Y);
            batch.Draw(texture, topRightPos, topRightRect, color);


            Vector2 bottomLeftPos = new Vector2(targetBounds.X, targetBounds.Y + targetBounds.Height - borderSize);
            batch.Draw(texture, bottomLeftPos, bottomLeftRect, color);

            Vector2 bottomRightPos = new Vector2(targetBounds.X + targetBounds.Width - borderSize, targetBounds.Y + targetBounds.Height - borderSize);
            batch.Draw(texture, bottomRightPos, bottomRightRect, color);
            #endregion

            #region sides
            Rectangle sideLeftRect = new Rectangle(0, borderSize, borderSize, borderSize);
            Rectangle sideTopRect = new Rectangle(borderSize, 0, borderSize, borderSize);
            Rectangle sideRightRect = new Rectangle(borderSize * 2, borderSize, borderSize, borderSize);
            Rectangle sideBottomRect = new Rectangle(borderSize, borderSize * 2, borderSize, borderSize);

            // Edges fill the span between the corners: for a 100-wide target and 16-pixel cells,
            // the top edge is stretched from 16 to 68 pixels, while the left and right edges
            // stretch only vertically.
            Rectangle sideTopTargetRect = new Rectangle(targetBounds.X + borderSize, targetBounds.Y, targetBounds.Width - (2 * borderSize), borderSize);
            batch.Draw(texture, sideTopTargetRect, sideTopRect, color);

            Rectangle sideLeftTargetRect = new Rectangle(targetBounds.X, targetBounds.Y + borderSize, borderSize, targetBounds.Height - (2 * borderSize));
            batch.Draw(texture, sideLeftTargetRect, sideLeftRect, color);

            Rectangle sideRightTargetRect = new Rectangle(targetBounds.X + targetBounds.Width - borderSize, targetBounds.Y + borderSize, borderSize, targetBounds.Height - (2 * borderSize));
            batch.Draw(texture, sideRightTargetRect, sideRightRect, color);

            Rectangle sideBottomTargetRect = new Rectangle(targetBounds.X + borderSize, targetBounds.Y + targetBounds.Height - borderSize, targetBounds.Width - (2 * borderSize), borderSize);
            batch.Draw(texture, sideBottomTargetRect, sideBottomRect, color);
            #endregion

            // The center cell stretches on both axes to fill the middle.
            Rectangle centerRect = new Rectangle(borderSize, borderSize, borderSize, borderSize);
            // Fills everything inside the border band, for example 68 by 68 for a 100 by 100
            // target.
            Rectangle centerTargetRect = new Rectangle(targetBounds.X + borderSize, targetBounds.Y + borderSize, targetBounds.Width - (2 * borderSize), targetBounds.Height - (2 * borderSize));
            batch.Draw(texture, centerTargetRect, centerRect, color);
        }
    }
}
