/*
 * Joins two independent Functions into a closed curve and passes the parameter range to the base.
 * X and Y evaluate the coordinate functions, while Dx and Dy read each one's own derivative, so
 * every derivative is only as right as the one its Function was given.
 */
using Mathematics.BaseClasses;

namespace Mathematics
{
    /// <summary>
    /// The closed curve (x(t), y(t)); each coordinate's derivative comes from its own Function.
    /// </summary>
    public sealed class CyclicCurve : CyclicCurveBase
    {
        private Function mX;
        private Function mY;

        public CyclicCurve(Function x, Function y, double start, double end)
            : base(start, end)
        {
            this.mX = x;
            this.mY = y;
        }

        public override double X(double t)
        {
            return this.mX.Value(t);
        }

        public override double Y(double t)
        {
            return this.mY.Value(t);
        }

        public override double Dx(double t)
        {
            return this.mX.Derivative(t);
        }

        public override double Dy(double t)
        {
            return this.mY.Derivative(t);
        }
    }
}
