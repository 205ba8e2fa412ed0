/*
 * Builds a two-term rolling curve as a FunctionalClosedShapeBase. Dependency properties N and D
 * set the ratio, and M sets the exponent that scales the second term; each change nulls the
 * inherited mGeom. Curve reduces N:D by their GCD and builds both coordinates with their
 * derivatives over a fixed radius. It returns a CyclicCurve over one closing period, and Segments
 * grows with N and D.
 */
using System;
using System.Windows;
using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    /// <summary>
    /// Hypocycloid with m = N/D - 1, where N and D are reduced by their GCD, and its second term
    /// scaled by 2^M. The radius is fixed.
    /// </summary>
    public sealed class Hypotrochoid : FunctionalClosedShapeBase
    {
        /// <summary>
        /// Scale of the first term and, multiplied by 2^M, of the second.
        /// </summary>
        private const double Radius = 20.0;

        private static System.Type ClassType
        {
            get { return typeof(Hypotrochoid); }
        }
        private static FrameworkPropertyMetadataOptions options;
        public static DependencyProperty NProperty;
        public static DependencyProperty DProperty;
        public static DependencyProperty MProperty;

        static Hypotrochoid()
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
            MProperty = DependencyProperty.Register(
                "M",
                typeof(double),
                ClassType,
                new FrameworkPropertyMetadata(0.0, options, OnPropChanged)
            );
            FunctionalClosedShapeBase.FormulaBrushProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata(CreateFormulaBrush(ClassType)));
            FunctionalClosedShapeBase.DisplayNameProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata("Hypotrochoid"));
        }

        #region FormulaProperties

        private static void OnNorDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Hypotrochoid)d).mGeom = null;
        }

        private static void OnPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Hypotrochoid)d).mGeom = null;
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

        /// <summary>
        /// M enters only as the exponent 2^M: 0 leaves the second term at Radius, and the editor
        /// range -8 to 8 spans factors from 1/256 to 256.
        /// </summary>
        [MathParameter("M", -8, 8, false)]
        public double M
        {
            get { return (double)GetValue(MProperty); }
            set { SetValue(MProperty, value); }
        }
        #endregion

        public override FunctionalClosedShapeBase Clone()
        {
            // Copies N, D, M and five display settings; other properties keep their defaults in
            // the copy.
            return new Hypotrochoid
            {
                N = this.N,
                D = this.D,
                M = this.M,
                Stretch = this.Stretch,
                Fill = this.Fill,
                Stroke = this.Stroke,
                StrokeThickness = this.StrokeThickness,
                SegmentAdjustment = this.SegmentAdjustment
            };
        }

        protected override CyclicCurveBase Curve
        {
            get
            {
                int gcd = NumberTheory.GCD(N, D);
                double n = (double)N / gcd;
                double d = (double)D / gcd;
                // The default N = 1, D = 4 gives m = -3/4. When N equals D, m = 0 and the curve
                // shrinks to the single point (20*2^M, 0) with zero derivatives.
                double m = n / d - 1;
                // m is fixed when Curve is read, but the lambdas read M on every call. Each
                // derivative is taken term by term, with the chain rule's factor m on the second
                // term.
                Function x = new Function(
                    t => Radius * m * Math.Cos(t) + Radius * Math.Pow(2, this.M) * Math.Cos(m * t),
                    t => -Radius * m * Math.Sin(t) - m * Radius * Math.Pow(2, this.M) * Math.Sin(m * t)
                );
                Function y = new Function(
                    t => Radius * m * Math.Sin(t) - Radius * Math.Pow(2, this.M) * Math.Sin(m * t),
                    t => Radius * m * Math.Cos(t) - Radius * m * Math.Pow(2, this.M) * Math.Cos(m * t)
                );
                // m*2*pi*d = 2*pi*(n - d) is a multiple of 2*pi, so both terms return to their
                // start and the curve closes; for the default the range is 8*pi.
                return new CyclicCurve(x, y, 0, 2 * Math.PI * d);
            }
        }

        /// <summary>
        /// More segments are used for larger N and D, whose curves have more lobes.
        /// </summary>
        protected override int Segments()
        {
            // Uses the unreduced N and D. The default gives 200 + 1 + 16 = 217, and N = 4, D = 6
            // gives 252, while N = 2, D = 3 draws the same curve and gives 213.
            return 200 + N*N + D*D;
        }
    }

}
