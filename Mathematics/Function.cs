using System;

namespace Mathematics
{
    /// <summary>
    /// A real function of one variable together with its derivative, both given by the caller.
    /// </summary>
    public sealed class Function
    {
        private Func<double, double> mValue;
        private Func<double, double> mDerivative;

        public Function(Func<double, double> value, Func<double, double> derivative)
        {
            this.mValue = value;
            this.mDerivative = derivative;
        }

        public double Value(double t)
        {
            return this.mValue(t);
        }

        public double Derivative(double t)
        {
            return this.mDerivative(t);
        }
    }
}
