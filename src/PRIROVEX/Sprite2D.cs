/*
 * Describes one region of a texture atlas, with the draw origin that SpriteRender uses. Origin is
 * measured in pixels of the source rectangle. The second constructor turns a pivot given as
 * fractions of the region into pixels, swapping axes when the region is stored rotated in the
 * atlas.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace PRIROVEX
{
    public class Sprite2D
    {
        public Texture2D SourceImg { get; private set; }
        public Rectangle SourceRect { get; private set; }
        public Vector2 Size { get; private set; }
        public bool IsRotated { get; private set; }

        public Vector2 Origin { get; private set; }

        public Vector2 Position { get; set; }
        #region Constructors
        public Sprite2D(Texture2D sourceImg, Rectangle sourceRect, Vector2 size)
        {
            SourceImg = sourceImg;
            SourceRect = sourceRect;
            Size = size;
            // Defaults the origin to the centre of the source rectangle; a 40x20 region gets
            // (20,10).
            Origin = new Vector2(sourceRect.Width / 2f, sourceRect.Height / 2f);
            IsRotated = false;
        }

        public Sprite2D(Texture2D sourceImg, Rectangle sourceRect, Vector2 size, Vector2 pivotPoint, bool isRotated = false)
        {
            SourceImg = sourceImg;
            SourceRect = sourceRect;
            Size = size;
            // For a rotated region the pivot axes swap and Y is inverted; a 40x20 region with
            // pivot (0.25,0.5) gets (20,5) when rotated, (10,10) when not.
            Origin = isRotated
                 ? new Vector2(sourceRect.Width * (1 - pivotPoint.Y), sourceRect.Height * pivotPoint.X)
                 : new Vector2(sourceRect.Width * pivotPoint.X, sourceRect.Height * pivotPoint.Y);
            IsRotated = isRotated;
        }
        #endregion
    }

}
