/*
 * Draws a closed curve that is the sum of three circular motions, each with its own weight,
 * integer frequency and phase, scaled so the outline fits within radius R. It supplies the base
 * shape with the curve through the Curve override and a sample count through the Segments
 * override. Every parameter is a dependency property whose change handler clears the cached
 * geometry so that points are generated again. Clone copies every parameter plus the stroke, fill
 * and stretch settings into a new instance.
 */
using System;
using System.Windows;

using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    public sealed class FarrisWheel : FunctionalClosedShapeBase
    {
        #region Properties

        #region Common
        /// <summary>
        /// Shared by all parameter registrations, so any change triggers new measure, arrange and
        /// render passes.
        /// </summary>
        const FrameworkPropertyMetadataOptions
            options =
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsArrange |
                FrameworkPropertyMetadataOptions.AffectsRender;
        #endregion

        /// <summary>
        /// W1, W2 and W3 weight the three terms; only their ratios matter to the outline, since
        /// Curve divides by the sum of their absolute values.
        /// </summary>
        public static DependencyProperty W1Property =
            DependencyProperty.Register(nameof(W1), typeof(double), typeof(FarrisWheel), new FrameworkPropertyMetadata(1.0, options, OnPropChanged));
        [MathParameter("W1", -1, 1, false)]
        public double W1
        {
            get { return (double)GetValue(W1Property); }
            set { SetValue(W1Property, value);  }
        }

        /// <summary>
        /// F1, F2 and F3 are the integer frequencies of the three terms; the last MathParameter
        /// argument is true only for these integer properties.
        /// </summary>
        public static DependencyProperty F1Property =
           DependencyProperty.Register(nameof(F1), typeof(int), typeof(FarrisWheel), new FrameworkPropertyMetadata(1, options, OnPropChanged));
        [MathParameter("F1", -30, 30, true)]
        public int F1
        {
            get { return (int)GetValue(F1Property); }
            set { SetValue(F1Property, value); }
        }

        public static DependencyProperty W2Property =
           DependencyProperty.Register(nameof(W2), typeof(double), typeof(FarrisWheel), new FrameworkPropertyMetadata(0.5, options, OnPropChanged));
        [MathParameter("W2", -1, 1, false)]
        public double W2
        {
            get { return (double)GetValue(W2Property); }
            set { SetValue(W2Property, value); }
        }

        public static DependencyProperty F2Property =
           DependencyProperty.Register(nameof(F2), typeof(int), typeof(FarrisWheel), new FrameworkPropertyMetadata(7, options, OnPropChanged));
        [MathParameter("F2", -30,30,true)]
        public int F2
        {
            get { return (int)GetValue(F2Property); }
            set { SetValue(F2Property, value); }
        }

        public static DependencyProperty W3Property =
          DependencyProperty.Register(nameof(W3), typeof(double), typeof(FarrisWheel), new FrameworkPropertyMetadata(1.0/3.0, options, OnPropChanged));
        [MathParameter("W3", -1, 1, false)]
        public double W3
        {
            get { return (double)GetValue(W3Property); }
            set { SetValue(W3Property, value); }
        }

        public static DependencyProperty F3Property =
          DependencyProperty.Register(nameof(F3), typeof(int), typeof(FarrisWheel), new FrameworkPropertyMetadata(-17, options, OnPropChanged));
        [MathParameter("F3", -30, 30, true)]
        public int F3
        {
            get { return (int)GetValue(F3Property); }
            set { SetValue(F3Property, value); }
        }

        /// <summary>
        /// Sets the outline's size: Curve divides it by the sum of the absolute weights, so the
        /// distance from the centre never exceeds R.
        /// </summary>
        public static DependencyProperty RProperty =
          DependencyProperty.Register(nameof(R), typeof(double), typeof(FarrisWheel), new FrameworkPropertyMetadata(50.0, options, OnPropChanged));
        [MathParameter("R", 0, 200, false)]
        public double R
        {
            get { return (double)GetValue(RProperty); }
            set { SetValue(RProperty, value); }
        }

        /// <summary>
        /// P is added to each of P1, P2 and P3, and Curve multiplies each sum by π, so a value of 1
        /// turns a term by half a revolution.
        /// </summary>
        public static DependencyProperty PProperty =
          DependencyProperty.Register(nameof(P), typeof(double), typeof(FarrisWheel), new FrameworkPropertyMetadata(0.0, options, OnPropChanged));
        [MathParameter("P", -1, 1, false)]
        public double P
        {
            get { return (double)GetValue(PProperty); }
            set { SetValue(PProperty, value); }
        }

        public static DependencyProperty P1Property =
          DependencyProperty.Register(nameof(P1), typeof(double), typeof(FarrisWheel), new FrameworkPropertyMetadata(0.0, options, OnPropChanged));
        [MathParameter("P1", -1, 1, false)]
        public double P1
        {
            get { return (double)GetValue(P1Property); }
            set { SetValue(P1Property, value); }
        }

        public static DependencyProperty P2Property =
          DependencyProperty.Register(nameof(P2), typeof(double), typeof(FarrisWheel), new FrameworkPropertyMetadata(0.0, options, OnPropChanged));
        [MathParameter("P2", -1, 1, false)]
        public double P2
        {
            get { return (double)GetValue(P2Property); }
            set { SetValue(P2Property, value); }
        }

        public static DependencyProperty P3Property =
         DependencyProperty.Register(nameof(P3), typeof(double), typeof(FarrisWheel), new FrameworkPropertyMetadata(0.5, options, OnPropChanged));
        [MathParameter("P3", -1, 1, false)]
        public double P3
        {
            get { return (double)GetValue(P3Property); }
            set { SetValue(P3Property, value); }
        }
        #endregion

        private static Type ClassType => typeof(FarrisWheel);
        /// <summary>
        /// Gives this type its own formula brush and display name without changing the metadata
        /// other shapes use.
        /// </summary>
        static FarrisWheel()
        {
            FormulaBrushProperty.OverrideMetadata(ClassType, new FrameworkPropertyMetadata(CreateFormulaBrush(ClassType)));
            DisplayNameProperty.OverrideMetadata(ClassType, new FrameworkPropertyMetadata("Farris Wheel"));
        }

        /// <summary>
        /// Higher frequencies add more loops, so the sample count grows with their squares; the
        /// defaults 1, 7 and -17 give 100 + 1 + 49 + 289 = 439.
        /// </summary>
        protected override int Segments()
        {
            return 100 + F1*F1 + F2*F2 + F3*F3;
        }


        private static void OnPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Force regeneration of points
            ((FarrisWheel)d).mGeom = null;
        }

        /// <summary>
        /// The parameters are copied through their setters, so each assignment also runs
        /// OnPropChanged on the new instance.
        /// </summary>
        public override FunctionalClosedShapeBase Clone()
        {
            return new FarrisWheel()
            {
                W1 = W1,
                W2 = W2,
                W3 = W3,
                F1 = F1,
                F2 = F2,
                F3 = F3,
                R = R,
                P = P,
                P1 = P1,
                P2 = P2,
                P3 = P3,
                Stretch = Stretch,
                Fill = Fill,
                Stroke = Stroke,
                StrokeThickness = StrokeThickness,
                SegmentAdjustment = SegmentAdjustment
            };
        }

        protected override CyclicCurveBase Curve
        {
            get
            {
                // With the defaults 1, 0.5 and 1/3 this is about 1.833, giving a scale factor of
                // about 50 / 1.833 ≈ 27.27; at t = 0 with P3 = 0.5 the point is x ≈ 27.27 × 1.5 ≈
                // 40.9, y ≈ 27.27 × 1/3 ≈ 9.09.
                var scale = Math.Abs(W1) + Math.Abs(W2) + Math.Abs(W3);
                var scaleFactor = R / scale;
                // The phases are worked out once here, so each evaluation of the functions below
                // does not multiply by π again.
                var pp1PI = (P + P1) * Math.PI;
                var pp2PI = (P + P2) * Math.PI;
                var pp3PI = (P + P3) * Math.PI;
                Func<double, double> x = (t) => scaleFactor * (W1 * Math.Cos(F1 * t + pp1PI) + W2 * Math.Cos(F2 * t + pp2PI) + W3 * Math.Cos(F3 * t + pp3PI));
                // xd and yd are the exact derivatives of x and y with respect to t; each term
                // gains a factor of its frequency from the chain rule.
                Func<double, double> xd = (t) => scaleFactor * (-F1 * W1 * Math.Sin(F1 * t + pp1PI) - F2 * W2 * Math.Sin(F2 * t + pp2PI) - F3 * W3 * Math.Sin(F3 * t + pp3PI));
                Func<double, double> y = (t) => scaleFactor * (+W1 * Math.Sin(F1 * t + pp1PI) + W2 * Math.Sin(F2 * t + pp2PI) + W3 * Math.Sin(F3 * t + pp3PI));
                Func<double, double> yd = (t) => scaleFactor * (F1 * W1 * Math.Cos(F1 * t + pp1PI) + F2 * W2 * Math.Cos(F2 * t + pp2PI) + F3 * W3 * Math.Cos(F3 * t + pp3PI));
                // Because every frequency is an integer, each term comes back to its start at t =
                // 2π, so this one interval traces the whole closed curve.
                return new CyclicCurve(new Function(x, xd), new Function(y, yd), 0, 2 * Math.PI);
            }
        }
    }
}
