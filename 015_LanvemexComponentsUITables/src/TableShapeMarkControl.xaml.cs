/*
 * Code-behind that loads the XAML layout of the shape mark table control when it is built.
 */
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableShapeMarkControl.xaml
    /// </summary>
    public partial class TableShapeMarkControl : TableControlBase
    {
        public TableShapeMarkControl()
        {
            this.InitializeComponent();
        }
    }
}
