/*
 * Builds a Lissajous figure as a FunctionalClosedShapeBase. Integer dependency properties Alpha
 * and Beta set the two frequencies, and any change nulls the inherited mGeom. Curve builds x as a
 * cosine and y as a sine over a fixed radius, each paired with its derivative, and returns a
 * CyclicCurve over 0 to 2*pi. Segments gives a fixed count.
 */
using System;
using System.Windows;

using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    /// <summary>
    /// Lissajous figure with the integer frequencies Alpha across and Beta up, and a fixed radius.
    /// </summary>
    public sealed class Lissajous : FunctionalClosedShapeBase
    {
        /// <summary>
        /// Amplitude of both coordinates, so the figure spans -50 to 50 on each axis.
        /// </summary>
        private const double Radius = 50.0;

        private static System.Type ClassType
        {
            get { return typeof(Lissajous); }
        }
        private static FrameworkPropertyMetadataOptions options;
        public static DependencyProperty AlphaProperty;
        public static DependencyProperty BetaProperty;

        static Lissajous()
        {
            options = FrameworkPropertyMetadataOptions.AffectsMeasure
                | FrameworkPropertyMetadataOptions.AffectsArrange
                | FrameworkPropertyMetadataOptions.AffectsRender;
            AlphaProperty = DependencyProperty.Register(
                "Alpha",
                typeof(int),
                ClassType,
                new FrameworkPropertyMetadata(3, options, OnPropChanged)
            );
            BetaProperty = DependencyProperty.Register(
                "Beta",
                typeof(int),
                ClassType,
                new FrameworkPropertyMetadata(2, options, OnPropChanged)
            );
            FunctionalClosedShapeBase.FormulaBrushProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata(CreateFormulaBrush(ClassType)));
            FunctionalClosedShapeBase.DisplayNameProperty.OverrideMetadata(ClassType,
                new FrameworkPropertyMetadata("Lissajous"));
        }

        #region FormulaProperties

        private static void OnPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Lissajous)d).mGeom = null;
        }

        /// <summary>
        /// The display names are the ones the Lissajous grid gives its column and row.
        /// </summary>
        [MathParameter("α", 1, 12, true)]
        public int Alpha
        {
            get { return (int)GetValue(AlphaProperty); }
            set { SetValue(AlphaProperty, value); }
        }

        [MathParameter("β", 1, 12, true)]
        public int Beta
        {
            get { return (int)GetValue(BetaProperty); }
            set { SetValue(BetaProperty, value); }
        }

        #endregion

        public override FunctionalClosedShapeBase Clone()
        {
            // Copies Alpha, Beta and five display settings; anything else keeps its default in the
            // copy.
            return new Lissajous
            {
                Alpha = this.Alpha,
                Beta = this.Beta,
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
                // The pi/2 shift makes x = 50*cos(Alpha*t), so at t = 0 the figure starts at (50,
                // 0). Unlike the other shapes, nothing is captured here: the lambdas read Alpha
                // and Beta on every call, so a curve already returned follows later changes.
                Function x = new Function(
                    t => Radius * Math.Sin(this.Alpha * t + Math.PI / 2),
                    t => Radius * this.Alpha * Math.Cos(this.Alpha * t + Math.PI / 2)
                );
                // With a common factor the figure repeats sooner: Alpha 2 and Beta 4 both repeat
                // after pi, so the range 0 to 2*pi traces it twice.
                Function y = new Function(
                    t => Radius * Math.Sin(this.Beta * t),
                    t => Radius * this.Beta * Math.Cos(this.Beta * t)
                );
                // Integer frequencies make both coordinates repeat after 2*pi.
                return new CyclicCurve(x, y, 0, 2 * Math.PI);
            }
        }

        /// <summary>
        /// The same count for every Alpha and Beta.
        /// </summary>
        protected override int Segments()
        {
            return 100;
        }
    }

}
