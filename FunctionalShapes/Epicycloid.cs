/*
 * Builds an epicycloid as a FunctionalClosedShapeBase. Dependency properties N and D set the
 * ratio, and R sets the rolling radius; any change of them nulls the inherited mGeom. The Curve
 * getter reduces N:D by their GCD and builds each coordinate with its hand-derived derivative as a
 * Function pair. It then wraps both in a CyclicCurve over one closing period, and Segments
 * supplies a fixed count alongside it.
 */
using System;
using System.Windows;

using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    /// <summary>
    /// Curve traced by a point on a circle of radius R rolling outside a circle of radius kR,
    /// with k = N/D in lowest terms.
    /// </summary>
    public sealed class Epicycloid : FunctionalClosedShapeBase
    {
        private static System.Type ClassType
        {
            get { return typeof(Epicycloid); }
        }
        /// <summary>
        /// Shared by all three registrations, so a change of any of them re-runs measure, arrange
        /// and render.
        /// </summary>
        private static FrameworkPropertyMetadataOptions options;
        public static DependencyProperty NProperty;
        public static DependencyProperty DProperty;
        public static DependencyProperty RProperty;

        static Epicycloid()
        {
            options = FrameworkPropertyMetadataOptions.AffectsMeasure
                | FrameworkPropertyMetadataOptions.AffectsArrange
                | FrameworkPropertyMetadataOptions.AffectsRender;
            NProperty = DependencyProperty.Register(
                "N",
                typeof(int),
                ClassType,
                new FrameworkPropertyMetadata(2, options, OnNorDChanged)
            );
            DProperty = DependencyProperty.Register(
                "D",
                typeof(int),
                ClassType,
                new FrameworkPropertyMetadata(3, options, OnNorDChanged)
            );
            RProperty = DependencyProperty.Register(
                "R",
                typeof(double),
                ClassType,
                new FrameworkPropertyMetadata(20.0, options, OnPropChanged)
            );
            // Overrides the defaults of two properties inherited from the base, for this type
            // only.
            FunctionalClosedShapeBase.FormulaBrushProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata(CreateFormulaBrush(ClassType)));
            FunctionalClosedShapeBase.DisplayNameProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata("Epicycloid"));
        }

        #region FormulaProperties

        private static void OnNorDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Epicycloid)d).mGeom = null;
        }

        private static void OnPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Epicycloid)d).mGeom = null;
        }

        /// <summary>
        /// The attribute gives the editor a range of 1 to 12, but the registration sets no
        /// validation of its own, so the property itself takes any int.
        /// </summary>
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

        #endregion

        /// <summary>
        /// The copy carries the three formula parameters and five display settings; any other
        /// property keeps its default in the copy.
        /// </summary>
        public override FunctionalClosedShapeBase Clone()
        {
            return new Epicycloid
            {
                N = this.N,
                D = this.D,
                R = this.R,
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
                // Reducing first keeps the range to a single trace: N = 4, D = 6 gives n = 2, d =
                // 3 and a range of 6*pi, the same as N = 2, D = 3, rather than 12*pi traced twice.
                int gcd = NumberTheory.GCD(N, D);
                double n = (double)N / gcd;
                double d = (double)D / gcd;
                double k = n / d;
                // k is fixed when Curve is read, but the lambdas read R on every call, so a
                // returned curve follows later changes of R but not of N or D. Both derivatives
                // vanish wherever k*t is a multiple of 2*pi, so t = 0 and n points per cycle are
                // cusps.
                Function x = new Function(
                    t => this.R * (k + 1) * Math.Cos(t) - this.R * Math.Cos((k + 1) * t),
                    t => -this.R * (k + 1) * Math.Sin(t) + this.R * (k + 1) * Math.Sin((k + 1) * t)
                );
                Function y = new Function(
                    t => this.R * (k + 1) * Math.Sin(t) - this.R * Math.Sin((k + 1) * t),
                    t => this.R * (k + 1) * Math.Cos(t) - this.R * (k + 1) * Math.Cos((k + 1) * t)
                );
                // Both t and (k+1)t = (n/d + 1)t repeat after 2*pi*d, which closes the curve.
                return new CyclicCurve(x, y, 0, 2 * Math.PI * d);
            }
        }

        /// <summary>
        /// A fixed count, whatever N, D and R are.
        /// </summary>
        protected override int Segments()
        {
            return 100;
        }
    }

}
