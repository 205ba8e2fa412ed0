/*
 * Lets the user pick two different properties from one list, one for grid columns and one for grid
 * rows. Each combo box's items leave out the value selected in the other, so one property cannot
 * be chosen for both. SetRowColumnProps must run before either selection handler, because both
 * handlers read mProperties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GeometryDemonstration
{
    public partial class ShapeGridDimensions : UserControl
    {
        List<string> mProperties;

        public void SetRowColumnProps(List<string> properties, string columnProperty, string rowProperty)
        {
            mProperties = properties;
            SetProperties(columnProperty, rowProperty);
        }

        private void SetProperties(string columnProperty, string rowProperty)
        {
            // Each filter is a lazy Where query over mProperties that re-runs whenever the combo
            // box enumerates it.
            cmbColumn.ItemsSource = mProperties.Where(s => s != rowProperty);
            cmbColumn.SelectedValue = columnProperty;
            cmbRow.ItemsSource = mProperties.Where(s => s != columnProperty);
            cmbRow.SelectedValue = rowProperty;
        }

        List<string> mPotentialProperties = new List<string>();
        
        public ShapeGridDimensions()
        {
            InitializeComponent();
        }

        private void cmbColumn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing cmbColumn's selection rebuilds cmbRow's items without the newly chosen
            // column property.
            if (cmbColumn.SelectedValue != null)
                cmbRow.ItemsSource = mProperties.Where(s => s != cmbColumn.SelectedValue as string);
        }

        private void cmbRow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbRow.SelectedValue != null)
                cmbColumn.ItemsSource = mProperties.Where(s => s != cmbRow.SelectedValue as string);
        }
    }
}
