/*
 * Lays out a table of shapes in a Grid, where each cell holds a shape that a ShapeMakerBase builds
 * from two integers, one varying by column and one by row. Data column c (1-based) gets
 * ColumnStart + (c-1)*ColumnStep, and data row r gets RowStart + (r-1)*RowStep. Row 0 and column 0
 * hold the header labels with those values on colored bands, and a Corner control labelled with
 * ColumnName and RowName. Starts, steps and names must be set before calling DisplayShapes. The
 * parameterless overload redraws with the maker remembered from the previous call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GeometryDemonstration.ShapeMakers;

namespace GeometryDemonstration
{
    public class ShapeGrid: Grid
    {

        private int mColumnCount;

        public int ColumnCount
        {
            get { return mColumnCount; }
            set { mColumnCount = value; }
        }

        private int mRowCount;

        public int RowCount
        {
            get { return mRowCount; }
            set { mRowCount = value; }
        }

        private int mColumnStart;

        public int ColumnStart
        {
            get { return mColumnStart; }
            set { mColumnStart = value; }
        }

        private int mRowStart;

        public int RowStart
        {
            get { return mRowStart; }
            set { mRowStart = value; }
        }

        private int mRowStep;

        public int RowStep
        {
            get { return mRowStep; }
            set { mRowStep = value; }
        }

        private int mColumnStep;

        public int ColumnStep
        {
            get { return mColumnStep; }
            set { mColumnStep = value; }
        }

        private string mColumnName;

        public string ColumnName
        {
            get { return mColumnName; }
            set { mColumnName = value; }
        }

        private string mRowName;

        public string RowName
        {
            get { return mRowName; }
            set { mRowName = value; }
        }

        /// <summary>
        /// Stored by DisplayShapes(ShapeMakerBase) so the parameterless overload can redraw; null
        /// until the first call.
        /// </summary>
        private ShapeMakerBase mShapeMaker;

        /// <summary>
        /// Copied from the maker's Template by the three-argument overload.
        /// </summary>
        private Shape mTemplate;

        public Shape Template
        {
            get { return mTemplate; }
            set { mTemplate = value; }
        }

        /// <summary>
        /// Fill colors of the header bands behind the column labels and row labels.
        /// </summary>
        SolidColorBrush columnHeaderBrush = new SolidColorBrush(Color.FromRgb(128, 158, 173));

        SolidColorBrush rowHeaderBrush = new SolidColorBrush(Color.FromRgb(201, 176, 154));


        public ShapeGrid()
        {
            ShowGridLines = true;
        }

        /// <summary>
        /// Redraws using the stored maker and the current properties; does nothing before any maker
        /// has been supplied.
        /// </summary>
        public void DisplayShapes()
        {
            if (mShapeMaker != null)
            {
                DisplayShapes(mShapeMaker);
            }
        }

        /// <summary>
        /// Sets the counts and template, then lays out the grid; the starts, steps and names keep
        /// their current values.
        /// </summary>
        public void DisplayShapes(int columnCount, int rowCount, ShapeMakers.ShapeMakerBase shapeMaker)
        {
            ColumnCount = columnCount;
            RowCount = rowCount;
            Template = shapeMaker.Template;
            DisplayShapes(shapeMaker);
        }

        public void DisplayShapes(ShapeMakers.ShapeMakerBase shapeMaker)
        {
            // Fixed width of the header column and height of the header row.
            int h = 30;


            mShapeMaker = shapeMaker;
            // Children are cleared on every call, so all shapes and labels are rebuilt even when
            // the definitions are kept.
            Children.Clear();

            // Definitions are rebuilt only when the counts change, with one extra row and column
            // for the headers; e.g. 3 columns by 2 rows needs 4 ColumnDefinitions and 3
            // RowDefinitions.
            if (ColumnDefinitions.Count != ColumnCount + 1 || RowDefinitions.Count != RowCount + 1)
            {
                ColumnDefinitions.Clear();
                RowDefinitions.Clear();

                ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(h), MaxWidth=h});

                for (int n = 0; n < ColumnCount; n++)
                {
                    ColumnDefinitions.Add(new ColumnDefinition());
                }

                RowDefinitions.Add(new RowDefinition() { Height = new GridLength(h), MaxHeight=h });

                for (int n = 0; n < RowCount; n++)
                {
                    RowDefinitions.Add(new RowDefinition());
                }
            }

            for (int d = 1; d <= RowCount; d++)
            {
                for (int n = 1; n <= ColumnCount; n++)
                {
                    // E.g. with ColumnStart 1 and ColumnStep 2, the three columns pass n values 1,
                    // 3 and 5; the row value is derived the same way from RowStart and RowStep.
                    Shape s = shapeMaker.CreateShape((n - 1) * ColumnStep + ColumnStart, (d - 1) * RowStep + RowStart);

                    s.SetValue(Grid.ColumnProperty, n);
                    s.SetValue(Grid.RowProperty, d);
                    s.Margin = new Thickness(2, 2, 2, 2);
                    s.HorizontalAlignment = HorizontalAlignment.Center;
                    s.VerticalAlignment = VerticalAlignment.Center;
                    Children.Add(s);
                }
            }

            // The bands fill row 0 across all data columns and column 0 down all data rows, and
            // they are added before the label TextBlocks so the labels draw on top of them.
            Rectangle rectColor = new Rectangle();
            rectColor.Fill = columnHeaderBrush;
            rectColor.SetValue(Grid.ColumnProperty, 1);
            rectColor.SetValue(Grid.ColumnSpanProperty, ColumnCount);
            Children.Add(rectColor);

            Rectangle rectColor2 = new Rectangle();
            rectColor2.Fill = rowHeaderBrush;
            rectColor2.SetValue(Grid.RowProperty, 1);
            rectColor2.SetValue(Grid.RowSpanProperty, RowCount);
            Children.Add(rectColor2);

            // Left at the default row and column 0, so it fills the top-left header cell.
            Corner c = new Corner();
            c.tbColumn.Text = ColumnName;
            c.tbRow.Text = RowName;
            c.HorizontalAlignment = HorizontalAlignment.Stretch;
            c.VerticalAlignment = VerticalAlignment.Stretch;
            Children.Add(c);

            for (int n = 1; n <= ColumnCount; n++)
            {
                // Same formula as the shape loop, so each label matches the value used for its
                // column.
                TextBlock t = new TextBlock() { Text = (((n - 1) * ColumnStep) + ColumnStart).ToString() };
                t.SetValue(Grid.ColumnProperty, n);
                t.HorizontalAlignment = HorizontalAlignment.Center;
                t.VerticalAlignment = this.VerticalAlignment = VerticalAlignment.Center;
                Children.Add(t);
            }

            for (int n = 1; n <= RowCount; n++)
            {
                TextBlock t = new TextBlock() { Text = (((n - 1) * RowStep) + RowStart).ToString() };
                t.SetValue(Grid.RowProperty, n);
                t.VerticalAlignment = this.VerticalAlignment = VerticalAlignment.Center;
                t.HorizontalAlignment = HorizontalAlignment.Center;
                Children.Add(t);
            }

            // Restores Stretch on the grid itself, because the chained assignments in the label
            // loops set it to Center.
            this.VerticalAlignment = VerticalAlignment.Stretch;
        }
    }
}
