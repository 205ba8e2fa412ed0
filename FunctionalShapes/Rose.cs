/*
 * Defines a polar rose shape whose amplitude A and frequency ratio N/D drive a CyclicPolarCurve
 * that the base class turns into Bezier geometry. Each of the three properties clears the cached
 * geometry through its callback. The layout and render flags then make the base rebuild the
 * geometry on the next DefiningGeometry access. Curve reduces N/D, supplies r(t) together with its
 * derivative, and picks the parameter range that closes the curve; Segments fixes the base count
 * of intervals.
 */
using System;
using System.Windows;
using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    /// <summary>
    /// Polar rose r = A*sin(omega*t) with omega = N/D in lowest terms.
    /// </summary>
    public sealed class Rose : FunctionalClosedShapeBase
    {
        private static System.Type ClassType
        {
            get { return typeof(Rose); }
        }
        private static FrameworkPropertyMetadataOptions options;

        #region DependencyProperties

        public static DependencyProperty AProperty;
        public static DependencyProperty NProperty;
        public static DependencyProperty DProperty;

        #endregion
        #region FormulaProperties

        /// <summary>
        /// A multiplies r directly, so it is the largest radius reached, since |sin| is at most 1;
        /// with A = 0 the radius is zero for every t.
        /// </summary>
        [MathParameter("A", 0, 100, false)]
        public double A
        {
            get { return (double)GetValue(AProperty); }
            set { SetValue(AProperty, value); }
        }

        [MathParameter("N", 1, 20, true)]
        public int N
        {
            get { return (int)GetValue(NProperty); }
            set { SetValue(NProperty, value); }
        }
        /// <summary>
        /// N and D share this callback; clearing mGeom makes the next render recompute the reduced
        /// ratio and the range.
        /// </summary>
        private static void OnNorDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Rose)d).mGeom = null;
        }

        [MathParameter("D", 1, 20, true)]
        public int D
        {
            get { return (int)GetValue(DProperty); }
            set { SetValue(DProperty, value); }
        }

        #endregion
 
        /// <summary>
        /// Only formula and drawing properties are copied; FormulaBrush and DisplayName come from
        /// the type's overridden metadata defaults.
        /// </summary>
        public override FunctionalClosedShapeBase Clone()
        {
            return new Rose
            {
                A = this.A,
                N = this.N,
                D = this.D,
                Stretch = this.Stretch,
                Fill = this.Fill,
                Stroke = this.Stroke,
                StrokeThickness = this.StrokeThickness,
                SegmentAdjustment = this.SegmentAdjustment
            };
        }

        private static void OnPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Rose)d).mGeom = null;
        }

        /// <summary>
        /// The static constructor registers the properties and the formula brush before any
        /// instance exists.
        /// </summary>
        public Rose()
        {
        }
        
        static Rose()
        {
            options = FrameworkPropertyMetadataOptions.AffectsMeasure
                | FrameworkPropertyMetadataOptions.AffectsArrange
                | FrameworkPropertyMetadataOptions.AffectsRender;
            // With these defaults (A=50, N=2, D=3), omega is 2/3 and the curve runs from 0 to
            // 6*pi.
            AProperty = DependencyProperty.Register(
                "A",
                typeof(double),
                ClassType,
                new FrameworkPropertyMetadata(50.0, options, OnPropChanged)
            );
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
            // The brush is loaded once during static construction and serves as the default for
            // all Rose instances.
            FunctionalClosedShapeBase.FormulaBrushProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata(CreateFormulaBrush(ClassType)));
            FunctionalClosedShapeBase.DisplayNameProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata("Rose"));
        }

        protected override CyclicCurveBase Curve
        {
            get
            {
                // Reducing by the GCD keeps the parameter range minimal. For example, N=4, D=6
                // gives 2/3 and a range of 6*pi, not 12*pi.
                int gcd = NumberTheory.GCD(N, D);
                // The GCD divides both N and D exactly, so n and d are whole numbers even though
                // the division is done in double.
                double n = (double)N / gcd;
                double d = (double)D / gcd;
                double omega = n / d;
                // The derivative of A*sin(omega*t) is omega*A*cos(omega*t), and the Bezier control
                // points depend on it.
                Function r = new Function(
                    t => this.A*Math.Sin(omega * t),
                    t => omega * this.A * Math.Cos(omega * t)
                );
                // sin(omega*t) with omega = n/d repeats after 2*pi*d, since n*2*pi is a whole
                // number of periods.
                return new CyclicPolarCurve(r, 0, 2*d*Math.PI);
            }
        }

        protected override int Segments()
        {
            // This is a fixed base count. Before sampling, the base multiplies it by
            // 2^SegmentAdjustment and rounds up, so an adjustment of 0.5 turns 100 into 142.
            return 100;
        }
    }
}
