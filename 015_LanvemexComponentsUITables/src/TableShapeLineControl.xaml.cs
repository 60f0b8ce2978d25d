/*
 * Code-behind for the table shape line user control; its constructor only loads the control's
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableShapeLineControl.xaml
    /// </summary>
    public partial class TableShapeLineControl : UserControlBase
    {
        public TableShapeLineControl()
        {
            InitializeComponent();
        }
    }
}
