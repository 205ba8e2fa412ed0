/*
 * Wraps a curve and maps its x and y values through separate one-variable functions while keeping
 * the parameter unchanged, so the result stands in for the original curve.
 */
using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    internal sealed class TransformedCurve : CurveBase
    {
        private CurveBase mC;
        private Function mXTrans;
        private Function mYTrans;

        public TransformedCurve(CurveBase c, Function xTrans, Function yTrans)
        {
            this.mC = c;
            this.mXTrans = xTrans;
            this.mYTrans = yTrans;
        }

        public CurveBase OriginalCurve
        {
            get { return this.mC; }
        }

        public override double X(double t)
        {
            return this.mXTrans.Value(this.mC.X(t));
        }

        public override double Y(double t)
        {
            return this.mYTrans.Value(this.mC.Y(t));
        }

        /// <summary>
        /// Derivatives follow the chain rule, f'(y(t))·y'(t); with the base class's translations f'
        /// is 1, so they equal the original curve's derivatives.
        /// </summary>
        public override double Dy(double t)
        {
            return this.mYTrans.Derivative(this.mC.Y(t)) * this.mC.Dy(t);
        }

        public override double Dx(double t)
        {
            return this.mXTrans.Derivative(this.mC.X(t)) * this.mC.Dx(t);
        }

    }//end of TransformedCurve

}//end of FunctionalShapes
