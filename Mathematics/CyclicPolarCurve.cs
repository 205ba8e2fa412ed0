/*
 * Turns one radius Function into a closed curve by multiplying r(t) by cos t and sin t, with the
 * parameter range passed to the base.
 */
using System;
using Mathematics.BaseClasses;

namespace Mathematics
{
    /// <summary>
    /// The closed polar curve r(t)·(cos t, sin t); its derivatives follow from the product rule.
    /// </summary>
    public sealed class CyclicPolarCurve : CyclicCurveBase
    {
        private Function mR;

        public CyclicPolarCurve(Function r, double start, double end)
            : base(start, end)
        {
            this.mR = r;
        }

        public override double X(double t)
        {
            return this.mR.Value(t) * Math.Cos(t);
        }

        public override double Y(double t)
        {
            return this.mR.Value(t) * Math.Sin(t);
        }

        /// <summary>
        /// Product rule: a circle with r = 1 and r' = 0 gives Dx = 0 and Dy = 1 at t = 0, a tangent
        /// pointing straight up.
        /// </summary>
        public override double Dx(double t)
        {
            return this.mR.Derivative(t) * Math.Cos(t) - this.mR.Value(t) * Math.Sin(t);
        }

        public override double Dy(double t)
        {
            return this.mR.Derivative(t) * Math.Sin(t) + this.mR.Value(t) * Math.Cos(t);
        }
    }
}
