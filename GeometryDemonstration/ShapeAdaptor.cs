/*
 * Pairs a name with a closed shape. Both are plain properties without change notification.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using FunctionalShapes;


namespace GeometryDemonstration
{
    public class ShapeAdaptor : DependencyObject
    {
        public String Name { get; set; }

        public FunctionalClosedShapeBase Shape { get; set; }       
    }
}
