/*
 * Viewport helpers that find the center of its size and convert a screen point with depth back
 * into world space.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX.Exts
{
    public static class ViewportExtensions
    {
        /// <summary>
        /// Calculates X,Y Of Viewport center;
        /// </summary>
        /// <param name="vp">The vp.</param>
        /// <returns></returns>
        public static Vector2 GetCenter(this Viewport vp)
        {
            // Integer division on the size alone, ignoring the viewport's X and Y offset; a width
            // of 801 gives 400.
            return new Vector2(vp.Width / 2, vp.Height / 2);
        }

        public static Vector3 UnprojectEx(this Viewport viewport, Vector3 screenSpace, Matrix projection, Matrix view, Matrix world)
        {
            // Maps the point to normalized device coordinates, x and y to -1..1 with y flipped
            // because screen y grows downward and depth to 0..1, then applies the inverse of world
            // * view * projection.
            var v4 = Vector4.Transform(new Vector4(new Vector3()
            {
                X = (float)(((screenSpace.X - viewport.X) / viewport.Width) * 2.0 - 1.0),
                Y = (float)-(((screenSpace.Y - viewport.Y) / viewport.Height) * 2.0 - 1.0),
                Z = (screenSpace.Z - viewport.MinDepth) / (viewport.MaxDepth - viewport.MinDepth)
            }, 1f), Matrix.Invert(Matrix.Multiply(Matrix.Multiply(world, view), projection)));

            // Dividing by W undoes the perspective divide.
            return new Vector3(v4.X, v4.Y, v4.Z) / v4.W;
        }
    }
}
