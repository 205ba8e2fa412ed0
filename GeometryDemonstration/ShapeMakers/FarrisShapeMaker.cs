/*
 * Builds grid cells of Farris wheels: each call clones the Template and sets the properties named
 * by ColumnName and RowName to n and d. Row values are set second, so a row name equal to the
 * column name wins. Any name other than F1, F2 or F3 leaves the clone unchanged.
 */
using FunctionalShapes;

namespace GeometryDemonstration.ShapeMakers
{
    public class FarrisShapeMaker: ShapeMakerBase
    {
        public override FunctionalClosedShapeBase CreateShape(int n, int d)
        {
            FarrisWheel farrisWheel = Template as FarrisWheel;
            FarrisWheel retval = (FarrisWheel) farrisWheel.Clone();

            if (ColumnName == "F1")
            {
                retval.F1 = n;
            }
            else if (ColumnName == "F2")
            {
                retval.F2 = n;
            }
            else if (ColumnName == "F3")
            {
                retval.F3 = n;
            }

            if (RowName == "F1")
            {
                retval.F1 = d;
            }
            else if (RowName == "F2")
            {
                retval.F2 = d;
            }
            else if (RowName == "F3")
            {
                retval.F3 = d;
            }

            return retval;
        }
    }
}
