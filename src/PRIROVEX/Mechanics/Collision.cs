/*
 * Answers overlap and containment questions for 2D points, circles, axis-aligned boxes, polygons
 * and lines as stateless static tests. The circle and box overlap tests use strict comparisons, so
 * shapes that only touch are not reported as overlapping.
 */
using System;
using Microsoft.Xna.Framework;

namespace PRIROVEX.Mechanics
{
    public class Collision
    {
        #region Point Vs Primitive

        //Detect a collicion point in a polygon
        public static bool PointInPolygon(Vector2 p, Vector2[] poly)
        {
            // Even-odd ray test: every edge that straddles the point's height and crosses to the
            // point's left flips the result. For a 2x2 square at the origin and p (1,1), only the
            // left edge crosses, so the result is true; an empty array never enters the loop and
            // returns false.
            int sides = poly.Length;

            int j = sides - 1;
            bool oddNodes = false;

            for (int i = 0; i < sides; i++)
            {
                // One end strictly below p.Y and the other at or above it, so a vertex exactly at
                // that height counts for only one of its two edges.
                if (((poly[i].Y < p.Y) && (poly[j].Y >= p.Y)) ||
                    ((poly[j].Y < p.Y) && (poly[i].Y >= p.Y)))
                {
                    // Skips edges lying wholly to the right of the point, which cannot cross the
                    // leftward ray.
                    if ((poly[i].X <= p.X) || (poly[j].X <= p.X))
                    {
                        // The straddle check guarantees the two Y values differ, so this division
                        // has a nonzero divisor.
                        oddNodes ^= (poly[i].X + (p.Y - poly[i].Y) / (poly[j].Y - poly[i].Y) *
                            (poly[j].X - poly[i].X) < p.X);
                    }
                }
                j = i;
            }
            return oddNodes;
        }

        //Detect collision between a point and a circle
        public static bool PointInCircle(Vector2 p, Vector2 center, float radius)
        {
            return (p - center).Length() < radius;
        }

        public static bool PointInRectangle(Rectangle rect, Vector2 point)
        {
            // Rectangle.Contains takes a whole-number Point and includes the left and top edges
            // but not the right and bottom ones.
            return rect.Contains(point.ToPoint());
        }
        #endregion

        #region Primitive vs Primitive

        //Detect collision between two circles
        public static bool CircleCircleIntersection(Vector2 p1, float r1, Vector2 p2, float r2)
        {
            return (p2 - p1).Length() < (r1 + r2);
        }

          
        //Detect collision between two circles. More efficient because doesn't require performing a squre root operation.
        public static bool CircleCircleIntersectionSquared(Vector2 p1, float r1, Vector2 p2, float r2)
        {
            float radiusSum = r1 + r2;
            return (p1 - p2).LengthSquared() < radiusSum * radiusSum;
        }

        //Detect collision between two axis aligned bounding boxes
        public static bool AABBvsAABB(Vector2 min1, Vector2 max1, Vector2 min2, Vector2 max2)
        {
            return min1.X < max2.X && max1.X > min2.X && min1.Y < max2.Y && max1.Y > min2.Y;
        }

        public static bool PointInAABB(Vector2 point, Vector2 min, Vector2 max)
        {
            return point.X > min.X && point.X < max.X && point.Y > min.Y && point.Y < max.Y;
        }        

        public static bool AABBvsAABBContains(Vector2 innerMin, Vector2 innerMax, Vector2 outerMin, Vector2 outerMax)
        {
            return innerMin.X > outerMin.X && innerMax.X < outerMax.X && innerMin.Y > outerMin.Y && innerMax.Y < outerMax.Y;
        }

        public static bool CircleCircleContains(Vector2 innerPos, float innerRadius, Vector2 outerPos, float outerRadius)
        {
            // When innerRadius exceeds outerRadius the right side is negative and no length can be
            // below it, so the result is false.
            return (innerPos - outerPos).Length() < (outerRadius - innerRadius);
        }

        //Detect if a circle contains another circle. More efficient because doesn't require performing a squre root operation.
        public static bool CircleCircleContainsSquared(Vector2 innerPos, float innerRadius, Vector2 outerPos, float outerRadius)
        {
            var distSq = (innerPos - outerPos).LengthSquared();
            float radiusDiff = outerRadius - innerRadius;
            // Squaring the difference loses its sign, so a larger inner circle is ruled out first,
            // as CircleCircleContains does.
            return radiusDiff > 0 && distSq < radiusDiff * radiusDiff;
        }

        public static bool AABBContainsCircle(Vector2 min, Vector2 max, Vector2 center, float radius)
        {
            // Returns false when any side of the circle reaches past a box edge.
            return !(center.X + radius > max.X || center.X - radius < min.X || center.Y + radius > max.Y || center.Y - radius < min.Y);
        }

        public static bool LineIntersectionPoint(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4, out Vector2 intersect)
        {
            float dx1 = p2.X - p1.X;
            float dy1 = p2.Y - p1.Y;
            float dx2 = p4.X - p3.X;
            float dy2 = p4.Y - p3.Y;
            // d is the cross product of the two directions and is zero for parallel lines.
            float d = (float)((double)dy1 * (double)dx2 - (double)dx1 * (double)dy2);
            // Position along p1-p2; parallel lines make it infinite and return early, while
            // collinear ones give NaN, which fails every comparison below.
            float t1 = (float)(((double)p1.X - (double)p3.X) * (double)dy2 + ((double)p3.Y - (double)p1.Y) * (double)dx2) / d;
            if (float.IsInfinity(t1))
            {
                intersect = new Vector2(float.NaN, float.NaN);
                return false;
            }
            float t2 = (float)((((double)p3.X - (double)p1.X) * (double)dy1 + ((double)p1.Y - (double)p3.Y) * (double)dx1) / -(double)d);
            intersect = new Vector2(p1.X + dx1 * t1, p1.Y + dy1 * t1);
            // Both parameters must lie in [0, 1] for the segments to meet; intersect holds the
            // crossing of the infinite lines even when false is returned. E.g. (0,0)-(2,2) against
            // (0,2)-(2,0) gives d 8, t1 and t2 0.5, and (1,1).
            return t1 >= -float.Epsilon && t1 <= 1f && t2 >= -float.Epsilon && t2 <= 1f;
        }

        public static int FindLineCircleIntersections(Vector2 center, float radius, Vector2 point1, Vector2 point2, out Vector2 intersection1, out Vector2 intersection2)
        {
            float dx, dy, cx, cy, A, B, C, det, t;

            cx = center.X;
            cy = center.Y;

            dx = point2.X - point1.X;
            dy = point2.Y - point1.Y;

            // Quadratic in t for point1 + t*(point2 - point1) landing on the circle; t is not
            // limited to [0, 1], so hits beyond the two points are returned too.
            A = dx * dx + dy * dy;
            B = 2 * (dx * (point1.X - cx) + dy * (point1.Y - cy));
            C = (point1.X - cx) * (point1.X - cx) + (point1.Y - cy) *
                (point1.Y - cy) - radius * radius;

            det = B * B - 4 * A * C;
            // A near zero means the two points coincide and give no direction.
            if ((A <= 0.0000001) || (det < 0))
            {
                // No real solutions.
                intersection1 = new Vector2(float.NaN, float.NaN);
                intersection2 = new Vector2(float.NaN, float.NaN);
                return 0;
            }
            else if (det == 0)
            {
                t = -B / (2 * A);
                intersection1 = new Vector2(point1.X + t * dx, point1.Y + t * dy);
                intersection2 = new Vector2(float.NaN, float.NaN);
                return 1;
            }
            else
            {
                // E.g. center (0,0), radius 1, from (-2,0) to (2,0): A 16, B -16, C 3, det 64, so
                // t 0.75 gives (1,0) and t 0.25 gives (-1,0).
                t = (float)((-B + Math.Sqrt(det)) / (2 * A));
                intersection1 = new Vector2(point1.X + t * dx, point1.Y + t * dy);
                t = (float)((-B - Math.Sqrt(det)) / (2 * A));
                intersection2 = new Vector2(point1.X + t * dx, point1.Y + t * dy);
                return 2;
            }
        }

        #endregion
    }
}
