/*
 * A ShapeMakerBase whose CreateShape hands the cell's two integers and the Template to a
 * caller-supplied delegate, such as MainWindow's Create methods.
 */
using System;
using System.Windows.Shapes;
using FunctionalShapes;

namespace GeometryDemonstration.ShapeMakers
{
   public class ShapeMaker : ShapeMakerBase
   {
   Func<int, int, Shape, FunctionalClosedShapeBase> mDelegate;
   public Func<int, int, Shape, FunctionalClosedShapeBase> Delegate
      {
      get { return mDelegate; }
      set { mDelegate = value; }
      }


   public override FunctionalClosedShapeBase CreateShape(int n, int d)
      {
      // Delegate must be assigned before this is called, because a null delegate throws here.
      return Delegate(n, d, Template);
      }
   }
}
