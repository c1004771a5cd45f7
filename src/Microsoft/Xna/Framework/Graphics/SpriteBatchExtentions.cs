using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PriroVex.Exts;

namespace Microsoft.Xna.Framework.Graphics {
    /// <summary>
    /// This is an extention of SpriteBatch for easier and more readable draw calls
    /// </summary>
    public static class SpriteBatchExtentions {
        /// <summary>
        /// Draws a Sprite2D but you can define the position of the Sprite's TopLeft corner
        /// </summary>
        /// <param name="sp">SpriteBatch to use</param>
        /// <param name="position">TopLeft position to draw the Sprite2D</param>
        /// <param name="sprite">Sprite2D to draw</param>
        /// <param name="color">Color of the sprite</param>
        public static void Draw(this SpriteBatch sp, PRIROVEX.Sprite2D sprite, Vector2 position, Color color) {
            var texture = sprite.SourceImg;
            Rectangle rect = sprite.SourceRect;
            // Only the sprite's SourceRect region of the atlas texture is drawn, at its natural
            // size, with position as its top-left corner.
            sp.Draw(texture, new Vector2(position.X, position.Y), rect, color);
        }

        /// <summary>
        /// Draws a Sprite2D but you can define the position and size of the WHOLE image, treats the Sprite2D like an image
        /// </summary>
        /// <param name="sp">SpriteBatch to use</param>
        /// <param name="DestRect">Destination position and size</param>
        /// <param name="sprite">Sprite2D to draw</param>
        /// <param name="color">Color of the sprite</param>
        public static void Draw(this SpriteBatch sp, PRIROVEX.Sprite2D sprite, Rectangle DestRect, Color color) {
            var texture = sprite.SourceImg;
            Rectangle sourceRect = sprite.SourceRect;
            // The source region is stretched to fill DestRect, whatever its own size.
            sp.Draw(texture, DestRect, sourceRect, color);
        }

        /// <summary>
        /// Draws a Sprite2D to destination and effects
        /// </summary>
        /// <param name="sp">SpriteBatch to use</param>
        /// <param name="DestRect">Destination position and size</param>
        /// <param name="sprite">Sprite2D to draw</param>
        /// <param name="color">Color of the sprite</param>
        /// <param name="rotation"> Rotation of the sprite</param>
        /// <param name="size"> Scaling Size of the sprite</param>
        /// <param name="effect"> Sprite effects of the sprite</param>
        /// <param name="layer"> Layer of the sprite</param>
        public static void Draw(this SpriteBatch sp, PRIROVEX.Sprite2D sprite, Rectangle DestRect, Color color, float rotation, Vector2 size, SpriteEffects effect, float layer) {
            var texture = sprite.SourceImg;
            Rectangle sourceRect = sprite.SourceRect;
            // size is passed in the origin argument of SpriteBatch.Draw, so it is not a scale. It
            // is the point, in source-rectangle pixels, that the sprite rotates about and that is
            // placed at DestRect's position.
            sp.Draw(texture, DestRect, sourceRect, color, rotation, size, effect, layer);
        }
    }
}
