/*
 * Base for WPF shapes drawn from a cyclic parametric curve that a subclass supplies through Curve
 * and Segments. Geometry is built lazily: DefiningGeometry calls EnsureGeometry. When mGeom is
 * null, EnsureGeometry recreates the centring transforms from the current ActualWidth and
 * ActualHeight and runs CalculateGeometry. Property-change callbacks here and in subclasses reset
 * mGeom to null to force a rebuild. CalculateGeometry cuts the curve's cycle into equal parameter
 * intervals, and AjustingBezierBuilder approximates each one with Bezier segments.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using Mathematics;
using Mathematics.BaseClasses;

namespace FunctionalShapes
{
    public abstract class FunctionalClosedShapeBase : Shape
    {
        public static DependencyProperty FormulaBrushProperty;
        public static DependencyProperty DisplayNameProperty;
        private static FrameworkPropertyMetadataOptions options;

        private static System.Type ClassType
        {
            get { return typeof(FunctionalClosedShapeBase); }
        }

        static FunctionalClosedShapeBase()
        {
            FunctionalClosedShapeBase.FormulaBrushProperty = DependencyProperty.Register(
                "FormulaBrush",
                typeof(System.Windows.Media.Brush),
                ClassType,
                new PropertyMetadata(null)
            );

            FunctionalClosedShapeBase.DisplayNameProperty = DependencyProperty.Register(
                "DisplayName",
                typeof(System.String),
                ClassType,
                new PropertyMetadata("")
            );


            FunctionalClosedShapeBase.options = FrameworkPropertyMetadataOptions.AffectsMeasure
                | FrameworkPropertyMetadataOptions.AffectsArrange
                | FrameworkPropertyMetadataOptions.AffectsRender;
            // SegmentAdjustment is an exponent of two applied to the subclass's segment count, and
            // like the formula properties it invalidates the cached geometry.
            FunctionalClosedShapeBase.SegmentAdjustmentProperty=DependencyProperty.Register(
                "SegmentAdjustment",
                typeof(double),
                typeof(FunctionalClosedShapeBase),
                new FrameworkPropertyMetadata(0.0, FunctionalClosedShapeBase.options, FunctionalClosedShapeBase.OnPropChanged)
            );
            
            // Stretch defaults to Uniform for all these shapes.
            FunctionalClosedShapeBase.StretchProperty.OverrideMetadata(typeof(FunctionalClosedShapeBase), new FrameworkPropertyMetadata(Stretch.Uniform));
        }

        public System.Windows.Media.Brush FormulaBrush
        {
            get { return (Brush)GetValue(FormulaBrushProperty); }
            set { SetValue(FormulaBrushProperty, value); }
        }

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        public double SegmentAdjustment
        {
            get { return (double)GetValue(SegmentAdjustmentProperty); }
            set { SetValue(SegmentAdjustmentProperty, value); }
        }

        private static void OnPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FunctionalClosedShapeBase)d).mGeom = null;
        }

        public static DependencyProperty SegmentAdjustmentProperty;
        /// <summary>
        /// Cached geometry; null means it is rebuilt on the next DefiningGeometry read.
        /// </summary>
        protected System.Windows.Media.Geometry mGeom;
        private Function mXTransform;
        /// <summary>
        /// This field is static, so it is shared by all instances and overwritten whenever any
        /// instance rebuilds its geometry.
        /// </summary>
        private static Function mYTransform;

        public FunctionalClosedShapeBase()
        {
        }

        private void EnsureGeometry()
        {
            if (this.mGeom == null)
            {
                // The transforms move the curve's origin to the centre of the rendered area. Their
                // derivative is 1, so TransformedCurve passes slopes through unchanged.
                this.mXTransform = new Function(x => x + this.ActualWidth / 2, x => 1);
                FunctionalClosedShapeBase.mYTransform = new Function(y => y + this.ActualHeight / 2, y => 1);
                this.CalculateGeometry();
            }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                this.EnsureGeometry();
                return this.mGeom;
            }
        }

        protected abstract int Segments();

        protected abstract CyclicCurveBase Curve { get; }

        #region AdjustMethods

        private void CalculateGeometry()
        {
            double start = this.Curve.CycleStart;
            double end = this.Curve.CycleEnd;
            TransformedCurve curve = new TransformedCurve(this.Curve, this.mXTransform, FunctionalClosedShapeBase.mYTransform);
            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(curve.X(start), curve.Y(start));
            figure.IsClosed = false;
            // The segment count is n = ceil(Segments() * 2^SegmentAdjustment): 100 segments give
            // 100 at adjustment 0, 200 at 1 and 50 at −1.
            int n = (int)Math.Ceiling(this.Segments()*Math.Pow(2, SegmentAdjustment));
            // Boundaries are pushed from end down to start, so pops come out in increasing order.
            // Popping a and peeking b yields consecutive intervals, and the final boundary stays
            // on the stack. For start 0, end 6π and n=100 the first interval is 0..0.06π.
            Stack<double> stIntervals = new Stack<double>();
            for (int i = n; i >= 0; i--)
            {
                stIntervals.Push((end - start) * i / n + start);
            }
            for (int i = 0; i < n; i++)
            {
                double a = stIntervals.Pop();
                double b = stIntervals.Peek();
                // The builder may split an interval further, so the figure can hold more than n
                // segments.
                AjustingBezierBuilder bld = new AjustingBezierBuilder(curve, a, b);
                bld.AddTo(figure);
            }
            this.mGeom = new PathGeometry();
            ((PathGeometry)mGeom).Figures.Add(figure);
        }

        #endregion
        #region CreateFormulaBrush

        /// <summary>
        /// For Epitrochoid this loads FunctionalShapes;component/FormulaBrushes/Epitrochoid.xaml
        /// and looks up the key EpitrochoidFormulaBrush.
        /// </summary>
        protected static Brush CreateFormulaBrush(Type t)
        {
            return CreateFormulaBrush("FunctionalShapes;component/FormulaBrushes/" + t.Name + ".xaml", t.Name + "FormulaBrush");
        }

        protected static Brush CreateFormulaBrush(string path, string key)
        {
            ResourceDictionary rd = new ResourceDictionary();
            rd.Source = new Uri(path, UriKind.Relative);
            return (Brush)rd[key];
        }

        #endregion

        public abstract FunctionalClosedShapeBase Clone();
    }//end of FunctionalClosedShapeBase

}//end of FunctionalShapes
