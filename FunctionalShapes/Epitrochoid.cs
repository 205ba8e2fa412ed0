/*
 * Defines a closed WPF shape whose outline is the parametric curve built in Curve from five
 * dependency properties. The base class turns that curve into Bezier segments. Changing any of the
 * five properties clears the cached geometry, so the base rebuilds it on next use. The static
 * constructor also gives this type its own formula brush and display name defaults.
 */
using System;
using System.Windows;

using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    public sealed class Epitrochoid : FunctionalClosedShapeBase
    {
        private static System.Type ClassType
        {
            get { return typeof(Epitrochoid); }
        }
        private static FrameworkPropertyMetadataOptions options;
        public static DependencyProperty NProperty;
        public static DependencyProperty DProperty;
        public static DependencyProperty RProperty;
        public static DependencyProperty MProperty;
        public static DependencyProperty PProperty;

        static Epitrochoid()
        {
            // These options make every property change trigger re-measure, re-arrange and redraw,
            // in addition to clearing mGeom.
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
            MProperty = DependencyProperty.Register(
                "M",
                typeof(double),
                ClassType,
                new FrameworkPropertyMetadata(0.0, options, OnPropChanged)
            );
            PProperty = DependencyProperty.Register(
                "P",
                typeof(double),
                typeof(Epitrochoid),
                new FrameworkPropertyMetadata(0.0, options, OnPropChanged)
            );
            // The default brush is read from FormulaBrushes/Epitrochoid.xaml under the key
            // EpitrochoidFormulaBrush when the type is first initialized.
            FunctionalClosedShapeBase.FormulaBrushProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata(CreateFormulaBrush(ClassType)));
            FunctionalClosedShapeBase.DisplayNameProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata("Epitrochoid"));
        }

        #region FormulaProperties
        
        /// <summary>
        /// Both callbacks only drop mGeom; DefiningGeometry rebuilds it lazily from the current
        /// values.
        /// </summary>
        private static void OnNorDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Epitrochoid)d).mGeom = null;
        }

        private static void OnPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Epitrochoid)d).mGeom = null;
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

        [MathParameter("M", -8, 8, false)]
        public double M
        {
            get { return (double)GetValue(MProperty); }
            set { SetValue(MProperty, value); }
        }

        [MathParameter("P", -Math.PI, Math.PI, false)]
        public double P
        {
            get { return (double)GetValue(PProperty); }
            set { SetValue(PProperty, value); }
        }

        #endregion
 
        /// <summary>
        /// Copies the five formula properties plus Stretch, Fill, Stroke, StrokeThickness and
        /// SegmentAdjustment; every other property keeps its default on the copy.
        /// </summary>
        public override FunctionalClosedShapeBase Clone()
        {
            return new Epitrochoid
            {
                N = this.N,
                D = this.D,
                R = this.R,
                M = this.M,
                P = this.P,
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
                // N and D are reduced by their GCD, so N=4, D=6 give n=2, d=3 and the same curve
                // and cycle as N=2, D=3.
                int gcd = NumberTheory.GCD(N, D);
                double n = (double)N / gcd;
                double d = (double)D / gcd;
                // Because n and d are coprime, the (k+1)t terms repeat only when t is a multiple
                // of 2πd, hence the cycle end below. With the defaults N=2, D=3 the cycle runs
                // from 0 to 6π.
                double k = n / d;
                // Each Function pairs a value with its derivative: x(t) = R((k+1)cos(t+P) − 2^M
                // cos((k+1)t+P)), and the second lambda is dx/dt. M scales the inner term by a
                // power of two, so M=0 gives factor 1 and M=1 gives 2.
                Function x = new Function(
                    t => this.R * ((k + 1) * Math.Cos(t + this.P) - Math.Pow(2, this.M) * Math.Cos((k + 1) * t + this.P)),
                    t => -this.R * ((k + 1) * Math.Sin(t + this.P) - (k + 1) * Math.Pow(2, this.M) * Math.Sin((k + 1) * t + this.P))
                );
                // y(t) = R((k+1)sin(t+P) − 2^M sin((k+1)t+P)), with dy/dt as the second lambda; P
                // shifts the phase of both terms alike.
                Function y = new Function(
                    t => this.R * (k + 1) * Math.Sin(t + this.P) - this.R * Math.Pow(2, this.M) * Math.Sin((k + 1) * t + this.P),
                    t => this.R * (k + 1) * Math.Cos(t + this.P) - this.R * (k + 1) * Math.Pow(2, this.M) * Math.Cos((k + 1) * t + this.P)
                );
                // k is fixed when this curve is built, while R, M and P are read from the
                // properties each time the lambdas run.
                return new CyclicCurve(x, y, 0, 2 * Math.PI * d);
            }
        }

        /// <summary>
        /// Base segment count; the base class scales it by 2^SegmentAdjustment, so 100 becomes 200
        /// at adjustment 1.
        /// </summary>
        protected override int Segments()
        {
            return 100;
        }
    }

}
