using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX.Exts
{
    /// <summary>
    /// Additional Texture2D extensions.
    /// </summary>
    public static class TextureExtensions
    {
        /// <summary>
        /// Returns center of given texture.
        /// </summary>
        public static Vector2 GetOrigin(this Texture2D tex)
        {
            // Integer division happens before the conversion to Vector2, so odd sizes lose half a
            // pixel; 33 by 17 gives (16, 8).
            return new Vector2(tex.Width / 2, tex.Height / 2);
        }

        /// <summary>
        /// Gets the scale of the <see cref="Texture2D"/> to satisfy the width increase.
        /// </summary>
        /// <remarks>
        /// Because the size is increased uniformly along the width and height, there may be some loss
        /// due to rounded values.
        /// </remarks>
        /// <param name="tex">The texture.</param>
        /// <param name="desiredSize">The desired width increase.</param>
        /// <returns>The scale.</returns>
        public static float GetScale(this Texture2D tex, float desiredSize)
        {
            // Only the width is used, so the same factor applied to both axes keeps the aspect
            // ratio; a 64 px texture aiming at 128 gives 2.
            return desiredSize / tex.Width;
        }
    }
}
