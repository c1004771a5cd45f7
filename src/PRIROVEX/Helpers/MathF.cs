/*
 * Euclidean point distance, e.g. (0,0) to (3,4) gives 5, and degree-to-radian conversion, e.g. 90
 * gives pi/2.
 */
using System;

namespace PRIROVEX.Helpers
{
    public static class MathF
    {
        public static double Distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        public static double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }
    }
}
