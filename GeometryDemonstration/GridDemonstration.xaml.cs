/*
 * Shows a grid of shapes made by a ShapeMakerBase next to a ShapeEditor for the maker's template.
 * DisplayShapes stores the maker and copies the grid settings from the editor's dimension controls
 * into the shapes control. It then draws the grid, fills the axis selectors, hands the template to
 * the editor, hides the parameters used as axes, ties the background picker to the grid and shows
 * the window. After that, each redraw rereads the dimension controls through SetProperties, either
 * from the Refresh button or, when auto-refresh is checked, from the editor's ShapeUpdated event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

using FunctionalShapes;
using GeometryDemonstration.ShapeMakers;


namespace GeometryDemonstration
{
    public partial class GridDemonstration : Window
    {

        /// <summary>
        /// The auto-refresh handler writes the chosen axis names back into this maker. It stays
        /// null until DisplayShapes runs.
        /// </summary>
        private ShapeMakerBase mShapeMaker = null;


        public GridDemonstration()
        {
            InitializeComponent();
        }

        public void DisplayShapes(int columnCount, int rowCount, ShapeMakerBase shapeMaker)
        {
            // This overload offers only the maker's own column and row names as axis choices.
            DisplayShapes(columnCount, rowCount, shapeMaker,
                new List<string>() { shapeMaker.ColumnName, shapeMaker.RowName });
        }

        /// <summary>
        /// Order matters: SetProperties reads the row and column combo boxes before
        /// SetRowColumnProps fills them, and the editor's Shape is assigned only after
        /// IsReadOnlyHidden is set, because the flag is read while the editor is built.
        /// </summary>
        public void DisplayShapes(int columnCount, int rowCount, ShapeMakerBase shapeMaker, List<string> PossibleColumnsRows)
        {
            mShapeMaker = shapeMaker;

            SetProperties();
            ucShapeEditor.IsReadOnlyHidden = true;
            shapes.ColumnName = shapeMaker.ColumnName;
            shapes.RowName = shapeMaker.RowName;
            shapes.DisplayShapes(columnCount, rowCount, shapeMaker);
            ucShapeEditor.ctrlShapeGridDimensions.SetRowColumnProps(PossibleColumnsRows, shapeMaker.ColumnName, shapeMaker.RowName);
            ucShapeEditor.Shape = shapeMaker.Template;
            // The heading repeats the window title.
            tbCurve.Text = Title;
            // HideParameter looks up editors by attribute display name. An axis name that matches
            // no display name leaves every editor visible.
            ucShapeEditor.HideParameter(shapeMaker.ColumnName);
            ucShapeEditor.HideParameter(shapeMaker.RowName);
            ucShapeEditor.LinkBackground(shapes);
            Show();
        }
        private void btRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Refresh uses whatever the dimension controls hold now, including axis choices not
            // yet written back to mShapeMaker.
            SetProperties();
            shapes.DisplayShapes();
        }

        /// <summary>
        /// Copies all eight grid settings from the editor's dimension panel. int.Parse throws
        /// FormatException on blank or non-numeric text, and nothing here catches it. A combo box
        /// with no selection yields a null name.
        /// </summary>
        private void SetProperties()
        {
            shapes.ColumnName = (string)ucShapeEditor.ctrlShapeGridDimensions.cmbColumn.SelectedValue;
            shapes.RowName = (string)ucShapeEditor.ctrlShapeGridDimensions.cmbRow.SelectedValue;
            shapes.ColumnCount = int.Parse(ucShapeEditor.ctrlShapeGridDimensions.txtColumnCount.Text);
            shapes.RowCount = int.Parse(ucShapeEditor.ctrlShapeGridDimensions.txtRowCount.Text);
            shapes.ColumnStart = int.Parse(ucShapeEditor.ctrlShapeGridDimensions.txtColumnStart.Text);
            shapes.RowStart = int.Parse(ucShapeEditor.ctrlShapeGridDimensions.txtRowStart.Text);
            shapes.RowStep = int.Parse(ucShapeEditor.ctrlShapeGridDimensions.txtRowStep.Text);
            shapes.ColumnStep = int.Parse(ucShapeEditor.ctrlShapeGridDimensions.txtColumnStep.Text);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid-dimension panel of the shared editor is made visible and the shape-name box
            // is collapsed for this window.
            ucShapeEditor.ctrlShapeGridDimensions.Visibility = Visibility.Visible;
            // The handler is attached on Loaded, which follows Show() at the end of DisplayShapes,
            // so mShapeMaker is already set when it first runs.
            ucShapeEditor.ShapeUpdated += new EventHandler(ucShapeEditor_ShapeUpdated);
            ucShapeEditor.txtShapeName.Visibility = Visibility.Collapsed;
        }


        private void ucShapeEditor_ShapeUpdated(object sender, EventArgs e)
        {
            // With auto-refresh off, edits wait for the Refresh button.
            if (chkAutoRefresh.IsChecked.Value)
            {
                SetProperties();
                // Keeps the maker's axis names in step with the selectors, so later DisplayShapes
                // calls reuse them.
                mShapeMaker.ColumnName = (string)ucShapeEditor.ctrlShapeGridDimensions.cmbColumn.SelectedValue;
                mShapeMaker.RowName = (string)ucShapeEditor.ctrlShapeGridDimensions.cmbRow.SelectedValue;
                shapes.DisplayShapes();
            }
        }
    }
}
