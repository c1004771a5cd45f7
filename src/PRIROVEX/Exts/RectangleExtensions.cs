using Microsoft.Xna.Framework;
using System;

namespace PRIROVEX.Exts
{
    /// <summary>
    /// Additional extensions for Rectangle
    /// </summary>
    public static class RectangleExtensions
    {
        /// <summary>
        /// Gets the intersection depth of two given rectangles
        /// </summary>
        /// <param name="rectA"></param>
        /// <param name="rectB"></param>
        /// <returns></returns>
        public static Vector2 GetIntersectionDepth(this Rectangle rectA, Rectangle rectB)
        {
            // Calculate half sizes.
            float halfWidthA = rectA.Width / 2.0f;
            // Half sizes stay in float so odd widths keep their half pixel; a width of 5 gives
            // 2.5, not 2.
            float halfHeightA = rectA.Height / 2.0f;
            float halfWidthB = rectB.Width / 2.0f;
            float halfHeightB = rectB.Height / 2.0f;

            // Calculate centers.
            Vector2 centerA = new Vector2(rectA.Left + halfWidthA, rectA.Top + halfHeightA);
            Vector2 centerB = new Vector2(rectB.Left + halfWidthB, rectB.Top + halfHeightB);

            // Calculate current and minimum-non-intersecting distances between centers.
            float distanceX = centerA.X - centerB.X;
            float distanceY = centerA.Y - centerB.Y;
            // Centers closer than this sum on an axis mean the rectangles overlap on that axis.
            float minDistanceX = halfWidthA + halfWidthB;
            float minDistanceY = halfHeightA + halfHeightB;

            // If we are not intersecting at all, return (0, 0).
            if (Math.Abs(distanceX) >= minDistanceX || Math.Abs(distanceY) >= minDistanceY)
            {
                return Vector2.Zero;
            }

            // Each component is the signed shift that moves A out of B on that axis, pointing away
            // from B. With half widths 10 and 10 and centers 15 apart, X is 20 - 15 = 5.
            return new Vector2(distanceX > 0 ? minDistanceX - distanceX : -minDistanceX - distanceX,
                distanceY > 0 ? minDistanceY - distanceY : -minDistanceY - distanceY);
        }

        /// <summary>
        /// Returns bottom center vector of given rectangle
        /// </summary>
        /// <returns></returns>
        public static Vector2 GetBottomCenter(this Rectangle rect)
        {
            // Width / 2f keeps the half pixel, so a width of 5 gives X + 2.5.
            return new Vector2(rect.X + rect.Width / 2f, rect.Bottom);
        }

        /// <summary>
        /// Gets size vector of given rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Vector2 Size(this Rectangle rect)
        {
            return new Vector2(rect.Width, rect.Height);
        }

        /// <summary>
        /// Gets the origin of given rectangle.
        /// </summary>
        /// <param name="rect"></param>
        public static Vector2 GetOrigin(this Rectangle rect)
        {
            // The result is relative to the rectangle's own top left, not in world space.
            return new Vector2(rect.Width * 0.5f, rect.Height * 0.5f);
        }

        /// <summary>
        /// Gets center of given rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Vector2 GetCenter(this Rectangle rect)
        {
            // The position plus the local half size from GetOrigin; for a rectangle at (100, 100)
            // sized 20 by 20 it gives (110, 110).
            return new Vector2(rect.X, rect.Y) + rect.GetOrigin();
        }

        /// <summary>
        /// Checks if rectangle contains vector
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static bool Contains(this Rectangle rect, Vector2 vector)
        {
            // ToPoint truncates toward zero, so (9.9, 3.7) is tested as (9, 3).
            return rect.Contains(vector.ToPoint());
        }

        /// <summary>
        /// Makes sure that one rectangle is always inside another rectangle. This can be useful for clamping actor inside of game level.
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="bounds"></param>
        public static Rectangle Clamp(this Rectangle rect, Rectangle bounds)
        {
            //Prevent moving beyond X property
            if (rect.X < bounds.X)
            {
                // Left and top are corrected first, so when rect is larger than bounds the right
                // and bottom checks below win and rect overflows on the left and top.
                rect.X = bounds.X;
            }

            //Prevent moving beyond Y property
            if (rect.Y < bounds.Y)
            {
                rect.Y = bounds.Y;
            }

            //Prevent moving beyond X + Width
            if (rect.X + rect.Width > bounds.X + bounds.Width)
            {
                // Only the position changes here; the width is never shrunk to fit.
                rect.X = bounds.X + bounds.Width - rect.Width;
            }

            //Prevent moving beyond Y + Height
            if (rect.Y + rect.Height > bounds.Y + bounds.Height)
            {
                rect.Y = bounds.Y + bounds.Height - rect.Height;
            }

            return rect;
        }
    }
}
