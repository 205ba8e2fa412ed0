/*
 * Builds an editing panel for a closed shape, using two-way bindings to the shape. Assigning Shape
 * runs ProcessShape, which binds the formula image, segment adjustment, stretch, stroke and fill
 * controls. It then reflects over the shape's properties marked with MathParameterAttribute and
 * adds a ParameterEditor for each. Editable parameters are stored by display name so a host can
 * hide or reshow them. Changes to parameter text, stroke, fill, stretch or the row/column
 * selectors raise ShapeUpdated, and LinkBackground ties the background selector to a host element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Reflection;
using FunctionalShapes;

namespace GeometryDemonstration
{
    public partial class ShapeEditor : UserControl
    {
        #region Properties

        /// <summary>
        /// The change callback rebuilds the whole panel. Like any dependency property, it runs only
        /// when the assigned value differs from the current one, so reassigning the same shape does
        /// nothing.
        /// </summary>
        public static DependencyProperty ShapeProperty = DependencyProperty.Register
        (
            "Shape",
            typeof(FunctionalClosedShapeBase), //FunctionalClosedShapeBase
            typeof(ShapeEditor),
            new PropertyMetadata(OnShapeChanged)
        );

        /// <summary>
        /// Holds only editable parameter editors, keyed by attribute display name rather than
        /// property name. Two parameters with the same display name make Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, UserControl> parameters = new Dictionary<string, UserControl>();

        /// <summary>
        /// Read only while ProcessShape builds the panel. Changing it afterwards has no effect
        /// until another shape is assigned.
        /// </summary>
        public bool IsReadOnlyHidden { get; set; }

        #endregion Properties

        #region Constructor

        public ShapeEditor()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        public FunctionalClosedShapeBase Shape
        {
            get { return (FunctionalClosedShapeBase)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        private static void OnShapeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ShapeEditor ucShape = d as ShapeEditor;
            // Shape must not be null. A null NewValue makes ProcessShape throw at shape.GetType().
            ucShape.ProcessShape(e.NewValue as FunctionalClosedShapeBase);

        }

        private void ProcessShape(FunctionalClosedShapeBase shape)
        {
            // A fresh dictionary drops the editors of the previous shape, so HideParameter only
            // sees the current one.
            parameters = new Dictionary<string, UserControl>();
            Type t = shape.GetType();          
            rtFormula.Fill = shape.FormulaBrush;
            txtShapeName.Text = shape.DisplayName;
            // The cast throws InvalidCastException for a non-null brush of another type; a null
            // brush skips the sizing. The formula area takes the viewbox size, and its Viewbox
            // gets 1.5 times the height: a viewbox 40 high gives a 40-high rectangle inside a
            // 60-high Viewbox.
            DrawingBrush lBrush = (DrawingBrush)shape.FormulaBrush;
            if (lBrush != null)
            {
                rtFormula.Height = lBrush.Viewbox.Height;
                rtFormula.Width = lBrush.Viewbox.Width;
                vbFormula.Height = lBrush.Viewbox.Height * 1.5;
            }

            // The text box and the slider share one binding, so both edit SegmentAdjustment on the
            // shape.
            Binding SegmentAdjustmentBinding = new Binding();
            SegmentAdjustmentBinding.Source = shape;
            SegmentAdjustmentBinding.Path = new PropertyPath("SegmentAdjustment");
            SegmentAdjustmentBinding.Mode = BindingMode.TwoWay;
            txtSegmentAdjust.SetBinding(TextBox.TextProperty, SegmentAdjustmentBinding);
            sldSegmentAdjust.SetBinding(Slider.ValueProperty, SegmentAdjustmentBinding);

            var parameterPropertyList = t.GetProperties()
                .Where(p => p.IsDefined(typeof(MathParameterAttribute), false)).ToList();

            Binding StretchBinding = new Binding();
            StretchBinding.Source = shape;
            StretchBinding.Mode = BindingMode.TwoWay;
            StretchBinding.Path = new PropertyPath("Stretch");
            cmbStretch.SetBinding(ComboBox.SelectedValueProperty, StretchBinding);

            // Clears the old editors before this shape's parameters are added.
            spParameters.Children.Clear();

            Binding StrokeBinding = new Binding();
            StrokeBinding.Source = shape;
            StrokeBinding.Path = new PropertyPath("Stroke");
            StrokeBinding.Mode = BindingMode.TwoWay;            
            cmbStroke.SetBinding(ComboBox.SelectedValueProperty, StrokeBinding );
            // A black stroke is set when none exists, so the colour lookup below has a
            // SolidColorBrush to read. A non-solid brush would fail the cast there.
            if (shape.Stroke == null)
            {
                shape.Stroke = new SolidColorBrush(Colors.Black);
            }
            // FindIndex returns the first named colour with an equal Color, or -1, which leaves
            // the combo box with no selection.
            cmbStroke.SelectedIndex = SystemNamedBrushes.ColorBrushes.FindIndex(b => b.Color == (shape.Stroke as SolidColorBrush).Color);

            Binding FillBinding = new Binding();
            FillBinding.Source = shape;
            FillBinding.Path = new PropertyPath("Fill");
            FillBinding.Mode = BindingMode.TwoWay;
            cmbFill.SetBinding(ComboBox.SelectedValueProperty, FillBinding);          
            if (shape.Fill == null)
            {
                // A missing fill becomes transparent for the same lookup reason.
                shape.Fill = new SolidColorBrush(Colors.Transparent);
            }
            cmbFill.SelectedIndex = SystemNamedBrushes.ColorBrushes.FindIndex(b => b.Color == (shape.Fill as SolidColorBrush).Color);

            //Function Parameters
            foreach (var prop in parameterPropertyList)
            {               
                MathParameterAttribute propAttr = (MathParameterAttribute)Attribute.GetCustomAttribute(prop, typeof(MathParameterAttribute));
                if (!propAttr.IsReadOnly)
                {
                    ParameterEditor userControl = new ParameterEditor();
                    userControl.Margin = new Thickness(2);
                    userControl.tbDisplayName.Text = propAttr.DisplayName;
                    userControl.slValue.Maximum = propAttr.MaxValue;
                    userControl.slValue.Minimum = propAttr.MinValue;
                    // Integer parameters snap to steps of 1, so dragging to 3.6 settles on 4.
                    if (propAttr.IsInteger)
                    {
                        userControl.slValue.TickFrequency = 1;
                        userControl.slValue.IsSnapToTickEnabled = true;
                    }
                    // As with segment adjustment, one two-way binding is shared by the text box
                    // and the slider.
                    Binding Binding = new Binding();
                    Binding.Source = shape;
                    Binding.Mode = BindingMode.TwoWay;
                    Binding.Path = new PropertyPath(prop.Name);
                    userControl.txtValue.SetBinding(TextBox.TextProperty, Binding);
                    userControl.slValue.SetBinding(Slider.ValueProperty, Binding);
                    spParameters.Children.Add(userControl);
                    parameters.Add(propAttr.DisplayName,userControl);
                    // Only the text box's TextChanged raises ShapeUpdated for a parameter.
                    userControl.txtValue.TextChanged += new System.Windows.Controls.TextChangedEventHandler(valueChanged); 
                    
                }
                else
                {
                    // Read-only parameters get display-only text and a hidden slider. They are
                    // never added to parameters, so HideParameter and showAllParameters cannot
                    // touch them.
                    if (!IsReadOnlyHidden)
                    {
                        ParameterEditor userControl = new ParameterEditor();
                        userControl.Margin = new Thickness(2);
                        userControl.tbDisplayName.Text = propAttr.DisplayName;
                        Binding Binding = new Binding();
                        Binding.Source = shape;
                        Binding.Mode = BindingMode.TwoWay;
                        Binding.Path = new PropertyPath(prop.Name);
                        userControl.txtValue.SetBinding(TextBox.TextProperty, Binding);
                        userControl.txtValue.IsReadOnly = true;
                        userControl.slValue.Visibility = Visibility.Hidden;                            
                        spParameters.Children.Add(userControl);
                    }
                }
               
            }

     
            
        }

        public event EventHandler ShapeUpdated;

        /// <summary>
        /// Any parameter text change, including ones from typing partial input, notifies the host.
        /// </summary>
        private void valueChanged(object sender, TextChangedEventArgs e)
        {
            if (ShapeUpdated != null) 
            {
                ShapeUpdated(this, EventArgs.Empty);
            }
        }

        #endregion Methods


        /// <summary>
        /// Binds the background selector two-way to the rectangle's Fill. A missing fill becomes
        /// transparent first, so the lookup finds a colour to match.
        /// </summary>
        public void LinkBackground(Rectangle rect)
        {

            Binding backgroundBinding = new Binding();
            backgroundBinding.Source = rect;
            backgroundBinding.Path = new PropertyPath("Fill");
            backgroundBinding.Mode = BindingMode.TwoWay;
            cmbBg.SetBinding(ComboBox.SelectedValueProperty, backgroundBinding);
            if (rect.Fill == null)
            {
                rect.Fill = Brushes.Transparent;
            }
            cmbBg.SelectedIndex = SystemNamedBrushes.ColorBrushes.FindIndex(
                b => b.Color == (rect.Fill as SolidColorBrush).Color);
        }

        /// <summary>
        /// Same as the rectangle overload, but bound to the panel's Background.
        /// </summary>
        public void LinkBackground(Panel panel)
        {

            Binding backgroundBinding = new Binding();
            backgroundBinding.Source = panel;
            backgroundBinding.Path = new PropertyPath("Background");
            backgroundBinding.Mode = BindingMode.TwoWay;
            cmbBg.SetBinding(ComboBox.SelectedValueProperty, backgroundBinding);
            if (panel.Background == null)
            {
                panel.Background = Brushes.Transparent;
            }
            cmbBg.SelectedIndex = SystemNamedBrushes.ColorBrushes.FindIndex(
                b => b.Color == (panel.Background as SolidColorBrush).Color);
        }

        /// <summary>
        /// Makes every editable parameter visible again; RowColumnChanged uses this before hiding
        /// the new axes.
        /// </summary>
        public void showAllParameters()
        {
           parameters.Values.ToList().ForEach(x => x.Visibility = Visibility.Visible);             
        }

        /// <summary>
        /// Null names and names with no editor are ignored, so hosts can pass axis names that are
        /// not parameters.
        /// </summary>
        public void HideParameter(string displayname)
        {
            if (displayname != null && parameters.ContainsKey(displayname))
            {
                parameters[displayname].Visibility = Visibility.Collapsed;
            }            
        }

        /// <summary>
        /// Stroke, fill and stretch selection changes each notify the host without reading the new
        /// value.
        /// </summary>
        private void cmbStroke_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ShapeUpdated != null)
            {
                ShapeUpdated(this, new EventArgs());
            }
        }

        private void cmbFill_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ShapeUpdated != null)
            {
                ShapeUpdated(this, new EventArgs());
            }
        }

        private void cmbStretch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ShapeUpdated != null)
            {
                ShapeUpdated(this, new EventArgs());
            }
        }

        /// <summary>
        /// The selectors live in the child dimension control, so their handlers are attached once
        /// it has loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ctrlShapeGridDimensions.cmbColumn.SelectionChanged += new SelectionChangedEventHandler(RowColumnChanged);
            ctrlShapeGridDimensions.cmbRow.SelectionChanged += new SelectionChangedEventHandler(RowColumnChanged);            
        }

        /// <summary>
        /// Reshows all editors, then hides the two chosen axes. With column A and row B, switching
        /// the column to C makes A visible again and collapses B and C.
        /// </summary>
        private void RowColumnChanged(object sender, SelectionChangedEventArgs e)
        {
            string row = (string)ctrlShapeGridDimensions.cmbRow.SelectedValue;
            string column = (string)ctrlShapeGridDimensions.cmbColumn.SelectedValue;
            showAllParameters();
            HideParameter(row);
            HideParameter(column);           
            if (ShapeUpdated != null)
            {
                ShapeUpdated(this, new EventArgs());
            }
        }
    }
}
