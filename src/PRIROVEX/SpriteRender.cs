/*
 * Draws Sprite2D regions through a SpriteBatch supplied by the caller, who must already have
 * called Begin. It undoes the quarter-turn of regions stored rotated and moves the origin to match
 * any flip, so the pivot stays at the same visual point.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX
{
    public class SpriteRender
    {
        private const float ClockwiseNinetyDegreeRotation = MathHelper.PiOver2;
        private SpriteBatch spriteBatch;

        public SpriteRender(SpriteBatch spriteBatch)
        {
            this.spriteBatch = spriteBatch;
        }

        public void Draw(Sprite2D sprite, Vector2 position, Color? color = null, float rotation = 0.0f,  float scale = 1f, SpriteEffects spriteEffects = SpriteEffects.None, float layerDepth = 1.0f)
        {
            var origin = sprite.Origin;
            if (sprite.IsRotated)
            {
                // A rotated region is turned back by a quarter-turn; in the turned frame
                // horizontal and vertical flips act on each other's axis, so the flags swap.
                rotation -= ClockwiseNinetyDegreeRotation;
                switch (spriteEffects)
                {
                    case SpriteEffects.FlipHorizontally:
                        spriteEffects = SpriteEffects.FlipVertically;
                        break;
                    case SpriteEffects.FlipVertically:
                        spriteEffects = SpriteEffects.FlipHorizontally;
                        break;
                }
            }

            // SpriteBatch flips the pixels but not the origin, so the origin is mirrored inside
            // the source rectangle: width 40 with origin X 10 becomes 30. A combined flip value
            // matches neither case and leaves the origin unchanged.
            switch (spriteEffects)
            {
                case SpriteEffects.FlipHorizontally:
                    origin.X = sprite.SourceRect.Width - origin.X;
                    break;
                case SpriteEffects.FlipVertically:
                    origin.Y = sprite.SourceRect.Height - origin.Y;
                    break;
                default:
                    break;
            }
            // Scale is applied equally to both axes, and a null color draws untinted as White.
            spriteBatch.Draw(sprite.SourceImg, position, sprite.SourceRect, color ?? Color.White, rotation, origin, new Vector2(scale, scale), spriteEffects, layerDepth);
        }
    }

}
