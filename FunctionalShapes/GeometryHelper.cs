/*
 * Small static plane-geometry helpers that work on WPF Points and line slopes, with an infinite
 * slope standing for a vertical line.
 */
using System;
using System.Linq;
using System.Windows;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    internal static class GeometryHelper
    {
        /// <summary>
        /// The angle is the non-negative |atan((m2−m1)/(1+m1·m2))|; slopes 1 and 0 give π/4.
        /// Perpendicular slopes 1 and −1 make the ratio infinite, giving π/2. A vertical line gives
        /// π/2 − |atan(other slope)|, and two vertical lines give 0.
        /// </summary>
        public static double AngleBetweenLines(double slope1, double slope2)
        {
            double angle = 0;
            if (double.IsInfinity(slope1) || double.IsInfinity(slope2))
            {
                if (double.IsInfinity(slope1))
                    angle = Math.PI / 2 - Math.Abs(Math.Atan(slope2));
                if (double.IsInfinity(slope2))
                    angle = Math.PI / 2 - Math.Abs(Math.Atan(slope1));
            }
            else
            {
                double slp_2 = Math.Max(slope2, slope1);
                double slp_1 = Math.Min(slope2, slope1);
                angle = Math.Abs(Math.Atan((slp_2 - slp_1) / (1 + slp_2 * slp_1)));
            }
            return angle;
        }

        public static double Distance(Point p1, Point p2)
        {
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        public static double Slope(Point start, Point end)
        {
            // A vertical segment yields ±infinity, which AngleBetweenLines treats as vertical; two
            // equal points yield NaN.
            return (end.Y - start.Y) / (end.X - start.X);
        }

        /// <summary>
        /// Moves distance along the normalised direction (dx, dy). From (0,0) with dx=3, dy=4 and
        /// distance 10 it returns (6,8); a zero direction gives NaN coordinates.
        /// </summary>
        public static Point AtDistanceFromPointOnLine(Point p, double dx,double dy, double distance)
        {
            double v = Math.Sqrt(dx*dx+dy*dy);
            double dyl = dy * distance / v;
            double dxl = dx * distance / v;
            return new Point(p.X+dxl, p.Y+dyl);
        }
    }
}
