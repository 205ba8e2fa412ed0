/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace GeometryDemonstration
{
    public partial class ParameterEditor : UserControl
    {
        public ParameterEditor()
        {
            InitializeComponent();
        }

    }
}
