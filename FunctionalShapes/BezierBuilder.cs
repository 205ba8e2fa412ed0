using System;
using System.Windows;
using System.Windows.Media;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    /// <summary>
    /// Fits one cubic Bezier segment to the curve over [a, b]. The control points lie on the
    /// tangent lines at a and b, a third of the parameter step times the speed away from the ends,
    /// so consecutive segments join smoothly.
    /// </summary>
    internal sealed class BezierBuilder
    {
        // The segment follows the curve while its two tangent lines turn by no more than
        // MaxAngle and its midpoint lies within MaxDistance of the curve's.
        private const double MaxAngle = Math.PI / 18;
        private const double MaxDistance = 0.1;

        private double mA;
        private double mB;
        private bool mIsStable;
        private BezierSegment mSegment;

        public BezierBuilder(CurveBase c, double a, double b)
        {
            this.mA = a;
            this.mB = b;
            double h = (b - a) / 3;
            Point p0 = new Point(c.X(a), c.Y(a));
            Point p3 = new Point(c.X(b), c.Y(b));
            Point p1 = ControlPoint(p0, c.Dx(a), c.Dy(a), h);
            Point p2 = ControlPoint(p3, c.Dx(b), c.Dy(b), -h);
            this.mSegment = new BezierSegment(p1, p2, p3, true);

            // The Bezier's own midpoint is (p0 + 3 p1 + 3 p2 + p3) / 8.
            Point bezierMiddle = new Point((p0.X + 3 * p1.X + 3 * p2.X + p3.X) / 8, (p0.Y + 3 * p1.Y + 3 * p2.Y + p3.Y) / 8);
            Point curveMiddle = new Point(c.X((a + b) / 2), c.Y((a + b) / 2));
            double angle = GeometryHelper.AngleBetweenLines(GeometryHelper.Slope(p0, p1), GeometryHelper.Slope(p2, p3));
            double distance = GeometryHelper.Distance(bezierMiddle, curveMiddle);
            // A NaN passes both tests: a zero derivative (a cusp) gives no tangent line and a NaN
            // slope at that end however often the interval is halved, and NaN coordinates stay NaN.
            // At a cusp the distance still shrinks with the interval, so the halving ends.
            this.mIsStable = !(angle > MaxAngle || distance > MaxDistance);
        }

        /// <summary>
        /// The point a distance h times the speed along the tangent (dx, dy); the end point itself
        /// where the derivative is zero.
        /// </summary>
        private static Point ControlPoint(Point p, double dx, double dy, double h)
        {
            if (dx == 0 && dy == 0)
                return p;
            return GeometryHelper.AtDistanceFromPointOnLine(p, dx, dy, h * Math.Sqrt(dx * dx + dy * dy));
        }

        public double A
        {
            get { return this.mA; }
        }

        public double B
        {
            get { return this.mB; }
        }

        public bool IsStable
        {
            get { return this.mIsStable; }
        }

        public PathSegment Segment
        {
            get { return this.mSegment; }
        }
    }
}
