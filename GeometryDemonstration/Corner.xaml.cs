using System.Windows;
using System.Windows.Controls;

namespace GeometryDemonstration
{
   /// <summary>
   /// Interaction logic for Corner.xaml
   /// </summary>
   public partial class Corner : UserControl
   {
   /// <summary>
   /// Shows the column-name label at top right and the row-name label at bottom left.
   /// </summary>
   public Corner()
      {
      InitializeComponent();
      }
   }
}
