using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX.Exts
{
    /// <summary>
    /// Additional Vector extensions.
    /// </summary>
    public static class VectorExtensions
    {
        /// <summary>
        /// Converts Vector2 - To angle in radians.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <param name="keepPositive">Make sure that output angle is within 0[deg] and 360[deg] range</param>
        /// <returns>The angle.</returns>
        public static float ToAngle(this Vector2 vector, bool keepPositive = true)
        {
            // Atan2 returns values in (-pi, pi]; +Y points down in screen space, so angles grow
            // clockwise on screen.
            float angle = (float) Math.Atan2(vector.Y, vector.X);

            if (keepPositive)
            {
                if (angle < 0)
                {
                    // This shifts negative angles into [0, 2pi); -pi/2 becomes 3pi/2.
                    angle += MathHelper.ToRadians(360);
                }
            }

            return angle;
        }

        /// <summary>
        /// Converts Vector2 - To angle in radians.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <param name="keepPositive">Make sure that output angle is within 0[deg] and 360[deg] range</param>
        /// <returns>The angle.</returns>
        public static float ToAngle(this Vector3 vector, bool keepPositive = true)
        {
            // The angle is taken on the ground plane, using Z as the second axis and ignoring Y.
            return new Vector2(vector.X, vector.Z).ToAngle(keepPositive);
        }

        /// <summary>
        /// Converts Vector3 to Vector2
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 ToVector2(this Vector3 v)
        {
            return new Vector2(v.X, v.Y);
        }

        /// <summary>
        /// Converts Vector2 to Vector3 where Y component of Vector2 gets converted into Z component of
        /// Vector3.
        /// </summary>
        /// <param name="v">The vector.</param>
        /// <param name="y">The y.</param>
        /// <returns>The conversion.</returns>
        public static Vector3 ToVector3XZ(this Vector2 v, float y = 0)
        {
            // The 2D Y moves to the 3D Z, and the given y sets the height.
            return new Vector3(v.X, y, v.Y);
        }

        /// <summary>
        /// Converts Vector2 to Vector3 where Z component is default or given.
        /// </summary>
        /// <param name="v">The vector.</param>
        /// <param name="z">The z.</param>
        /// <returns>The conversion.</returns>
        public static Vector3 ToVector3(this Vector2 v, float z = 0)
        {
            return new Vector3(v.X, v.Y, z);
        }

        /// <summary>
        /// Calculates vector length which equals given length with preserving direction.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <param name="length">The maximum length.</param>
        /// <returns></returns>
        public static Vector2 ScaleTo(this Vector2 vector, float length)
        {
            // A zero vector divides by zero and gives NaN components.
            return vector * (length / vector.Length());
        }

        /// <summary>
        /// Truncates maximum vector length. This is useful if direction is not needed and only length changes.
        /// </summary>
        /// <param name="original">The original vector.</param>
        /// <param name="max">The maximum value.</param>
        /// <returns></returns>
        public static Vector2 Truncate(this Vector2 original, float max)
        {
            // Vectors already within max are returned as they are; only longer ones are shortened
            // to exactly max.
            if (original.Length() > max)
            {
                original.Normalize();
                original *= max;
            }
            return original;
        }

        /// <summary>
        /// Transforms MonoGame to standard unit.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 ToUnit(this Vector2 v)
        {
            return ConvertUnits.ToUnit(v);
        }

        /// <summary>
        /// Transforms standard unit to MonoGame unit.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 ToMKS(this Vector2 v)
        {
            return ConvertUnits.ToMKS(v);
        }

        /// <summary>
        /// Calculates vector length which equals given length with preserving direction.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <param name="length">The maximum length.</param>
        /// <returns></returns>
        public static Vector3 ScaleTo(this Vector3 vector, float length)
        {
            return vector * (length / vector.Length());
        }

        /// <summary>
        /// Truncates maximum vector length. This is useful if direction is not needed and only length changes.
        /// </summary>
        /// <param name="original">The original vector.</param>
        /// <param name="max">The maximum value.</param>
        /// <returns></returns>
        public static Vector3 Truncate(this Vector3 original, float max)
        {
            if (original.Length() > max)
            {
                original.Normalize();
                original *= max;
            }

            return original;
        }

        /// <summary>
        /// Returns vector as a point.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Point ToPoint(this Vector2 v)
        {
            // The cast truncates toward zero, so -0.5 becomes 0 rather than -1.
            return new Point((int) v.X, (int) v.Y);
        }

        /// <summary>
        /// Inverts Y component of given vector.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 InvertY(this Vector2 v)
        {
            return new Vector2(v.X, -v.Y);
        }

        /// <summary>
        /// Inverts X component of given vector.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 InvertX(this Vector2 v)
        {
            return new Vector2(-v.X, v.Y);
        }

        /// <summary>
        /// Transforms given values to string vector representation.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToDebugString(this Vector3 v)
        {
            return $"x: {(int)v.X} y: {(int)v.Y} z: {(int)v.Z}";
        }

        /// <summary>
        /// Transforms given values to string vector representation.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToDebugString(this Vector2 v)
        {
            return $"x: {(int)v.X} y: {(int)v.Y}";
        }

        /// <summary>
        /// Rotates given vector
        /// </summary>
        /// <param name="v"></param>
        /// <param name="radians"></param>
        /// <returns></returns>
        public static Vector2 Rotate(this Vector2 v, float radians)
        {
            // A rotation about Z turns the vector in the XY plane by the given radians.
            return v.Transform(Matrix.CreateRotationZ(radians));
        }

        /// <summary>
        /// Transforms given vector using given matrix.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static Vector2 Transform(this Vector2 v, Matrix t)
        {
            return Vector2.Transform(v, t);
        }

        /// <summary>
        /// Transforms given vector using given matrix.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static Vector3 Transform(this Vector3 v, Matrix t)
        {
            return Vector3.Transform(v, t);
        }

        /// <summary>
        /// Normalizes this vector.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector2 Normalized(this Vector2 v)
        {
            // The vector is passed by value, so the caller's copy is unchanged; a zero vector
            // gives NaN.
            v.Normalize();
            return v;
        }

        /// <summary>
        /// Normalizes this vector3.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Vector3 Normalized(this Vector3 v)
        {
            v.Normalize();
            return v;
        }

        /// <summary>
        /// Clamps vector position to given rectangle.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Vector2 Clamp(this Vector2 v, Rectangle rect)
        {
            // Right and Bottom are exclusive edges in Rectangle but are included as limits here.
            return Vector2.Clamp(v, new Vector2(rect.Left, rect.Top), new Vector2(rect.Right, rect.Bottom));
        }

        /// <summary>
        /// Clamps vector position to given rectangle, using radius.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Vector2 Clamp(this Vector2 v, Rectangle rect, float radius)
        {
            Vector2 rd = new Vector2(radius);
            // The limits shrink by radius on every side, so a circle of that radius stays inside
            // the rectangle.
            return Vector2.Clamp(v, new Vector2(rect.Left, rect.Top) + rd, new Vector2(rect.Right, rect.Bottom) - rd);
        }

        /// <summary>
        /// Snaps given vector to grid points with snap points range
        /// </summary>
        /// <param name="v"></param>
        /// <param name="snap"></param>
        /// <returns></returns>
        public static Vector2 Snap(this Vector2 v, float snap)
        {
            // Math.Round rounds halves to even by default, so 2.5 cells snaps to 2 and 3.5 snaps
            // to 4.
            return new Vector2((float)Math.Round(v.X / snap), (float)Math.Round(v.Y / snap)) * snap;
        }
    }
}
