namespace Mathematics.BaseClasses
{
    /// <summary>
    /// A plane curve given by its coordinates and their derivatives as functions of the parameter t.
    /// </summary>
    public abstract class CurveBase
    {
        public abstract double X(double t);

        public abstract double Y(double t);

        public abstract double Dx(double t);

        public abstract double Dy(double t);
    }
}
