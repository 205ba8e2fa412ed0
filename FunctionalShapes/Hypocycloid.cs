/*
 * Defines a hypocycloid shape whose four formula properties feed a parametric curve that the base
 * class samples into Bezier geometry. Changing N, D, R or P clears the cached geometry through a
 * property callback. The layout and render flags then make the next DefiningGeometry access call
 * Curve again. Curve reduces N/D, builds x and y functions with their derivatives over one closed
 * cycle, and records the reduced ratio in K as a side effect. Segments tells the base how many
 * intervals to split that cycle into.
 */
using System;
using System.Windows;
using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    /// <summary>
    /// Hypocycloid with m = N/D - 1, where N and D are reduced by their GCD. K exposes the ratio
    /// n/d and is set read-only each time the curve is built.
    /// </summary>
    public sealed class Hypocycloid : FunctionalClosedShapeBase
    {
        private static System.Type ClassType
        {
            get { return typeof(Hypocycloid); }
        }
        private static FrameworkPropertyMetadataOptions options;
        public static DependencyProperty NProperty;
        public static DependencyProperty DProperty;
        public static DependencyProperty RProperty;
        public static DependencyProperty PProperty;
        public static DependencyProperty KProperty;

        static Hypocycloid()
        {
            options = FrameworkPropertyMetadataOptions.AffectsMeasure
                | FrameworkPropertyMetadataOptions.AffectsArrange
                | FrameworkPropertyMetadataOptions.AffectsRender;
            NProperty = DependencyProperty.Register(
                "N",
                typeof(int),
                ClassType,
                new FrameworkPropertyMetadata(1, options, OnNorDChanged)
            );
            DProperty = DependencyProperty.Register(
                "D",
                typeof(int),
                ClassType,
                new FrameworkPropertyMetadata(4, options, OnNorDChanged)
            );
            RProperty = DependencyProperty.Register(
                "R",
                typeof(double),
                ClassType,
                new FrameworkPropertyMetadata(20.0, options, OnPropChanged)
            );
            PProperty = DependencyProperty.Register(
                "P",
                typeof(double),
                ClassType,
                new FrameworkPropertyMetadata(0.0, options, OnPropChanged)
            );
            // K has no callbacks or layout flags, so setting it from the Curve getter does not
            // clear the geometry that is currently being built.
            KProperty = DependencyProperty.Register(
                "K",
                typeof(double),
                ClassType,
                new FrameworkPropertyMetadata(0.0)
            );
            // The formula picture is loaded once here, during static construction, and becomes the
            // default FormulaBrush for every Hypocycloid.
            FunctionalClosedShapeBase.FormulaBrushProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata(CreateFormulaBrush(ClassType)));
            FunctionalClosedShapeBase.DisplayNameProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata("Hypocycloid"));
        }

        #region FormulaProperties
        
        /// <summary>
        /// N and D both feed the GCD reduction, so a change to either alters the cycle length and
        /// the segment count; clearing mGeom makes the next render rebuild with the new values.
        /// </summary>
        private static void OnNorDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Hypocycloid)d).mGeom = null;
        }

        /// <summary>
        /// R and P changes only become visible through this, because the base rebuilds the geometry
        /// only when mGeom is null.
        /// </summary>
        private static void OnPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Hypocycloid)d).mGeom = null;
        }

        [MathParameter("N", 1, 12, true)]
        public int N
        {
            get { return (int)GetValue(NProperty); }
            set { SetValue(NProperty, value); }
        }

        [MathParameter("D", 1, 12, true)]
        public int D
        {
            get { return (int)GetValue(DProperty); }
            set { SetValue(DProperty, value); }
        }

        [MathParameter("R", 0, 100, false)]
        public double R
        {
            get { return (double)GetValue(RProperty); }
            set { SetValue(RProperty, value); }
        }

        [MathParameter("P", -Math.PI, Math.PI, false)]
        public double P
        {
            get { return (double)GetValue(PProperty); }
            set { SetValue(PProperty, value); }
        }
        #endregion
 
        /// <summary>
        /// K is not copied, since its setter is private; the clone recomputes it the first time its
        /// Curve is read.
        /// </summary>
        public override FunctionalClosedShapeBase Clone()
        {
            return new Hypocycloid
            {
                N = this.N,
                D = this.D,
                R = this.R,
                P = this.P,
                Stretch = this.Stretch,
                Fill = this.Fill,
                Stroke = this.Stroke,
                StrokeThickness = this.StrokeThickness,
                SegmentAdjustment = this.SegmentAdjustment
            };
        }

        [MathParameter("K")]
        public double K
        {
            get { return (double)GetValue(KProperty); }
            // Only the Curve getter writes K, so it keeps its default of 0.0 until geometry is
            // first built.
            private set { SetValue(KProperty, value); }
        }

        protected override CyclicCurveBase Curve
        {
            get
            {
                // Reduction keeps the range short: N=2, D=8 also reduces to 1/4, so the curve
                // closes over 8*pi rather than 16*pi.
                int gcd = NumberTheory.GCD(N, D);
                double n = (double)N / gcd;
                double d = (double)D / gcd;
                // m is negative when N < D; the defaults 1/4 give m = -3/4.
                double m = n / d - 1;
                // Each second lambda is the derivative of the first with respect to t; the chain
                // rule on cos(m*t+P) contributes the extra factor m.
                Function x = new Function(
                    t => this.R * m * Math.Cos(t + this.P) + this.R * Math.Cos(m * t + this.P),
                    t => -this.R * m * Math.Sin(t + this.P) - m * this.R * Math.Sin(m * t + this.P)
                );
                Function y = new Function(
                    t => this.R * m * Math.Sin(t + this.P) - this.R * Math.Sin(m * t + this.P),
                    t => this.R * m * Math.Cos(t + this.P) - this.R * m * Math.Cos(m * t + this.P)
                );
                // Both t and m*t = (n/d - 1)t repeat after 2*pi*d, which closes the curve.
                CyclicCurve curve = new CyclicCurve(x, y, 0, 2 * Math.PI * d);
                // K is written after the curve is built. CalculateGeometry reads Curve several
                // times per rebuild, so K is set repeatedly to the same n/d.
                K = n / d;
                return curve;
            }
        }

        /// <summary>
        /// More segments are used for larger N and D, whose curves have more lobes. For example,
        /// the defaults 1 and 4 give 200+1+16 = 217.
        /// </summary>
        protected override int Segments()
        {
            // This uses the unreduced N and D, so 2/8 gives 200+4+64 = 268 segments even though it
            // traces the same curve as 1/4. The base then scales the count by 2^SegmentAdjustment.
            return 200 + N*N + D*D;
        }
    }

}
