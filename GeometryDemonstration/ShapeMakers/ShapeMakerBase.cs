/*
 * Abstract base for the objects that supply a grid's shapes: subclasses build one shape per cell
 * through CreateShape. Template is the shape the editor shows. ColumnName and RowName are virtual,
 * so subclasses may react when the grid window writes back new axis choices.
 */
using FunctionalShapes;

namespace GeometryDemonstration.ShapeMakers
{
    public abstract class ShapeMakerBase
    {
        private FunctionalClosedShapeBase mTemplate = null;
        private string mColumnName = null;
        private string mRowName = null;

        abstract public FunctionalClosedShapeBase CreateShape(int x, int y);

        public FunctionalClosedShapeBase Template
        {
            get { return mTemplate; }
            set { mTemplate = value; }
        }

        virtual public string ColumnName
        {
            get { return mColumnName; }
            set { mColumnName = value; }
        }

        virtual public string RowName
        {
            get { return mRowName; }
            set { mRowName = value; }
        }

    }
}
