/*
 * Describes one numeric parameter (name, label, range, integer flag). Its Value is a WPF
 * dependency property, so it can be a binding target and notifies bindings of changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GeometryDemonstration
{
    public class MathParameterAdaptor : DependencyObject
    {
        public String PropertyName { get; set; }
        public String DisplayName { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public bool IsInteger { get; set; }

        /// <summary>
        /// Registered with no metadata, so Value defaults to 0.
        /// </summary>
        public static DependencyProperty ValueProperty = DependencyProperty.Register
        (
            "Value",
            typeof(double),
            typeof(MathParameterAdaptor)
        );


        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
