/*
 * Code-behind for the YDI table view; ViewModel yields the DataContext only when it implements
 * IYdiTableViewModel.
 */
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Tables
{
    public partial class YdiTableControl : TableControlBase, IYdiTableControl
    {
        public YdiTableControl()
        {
            InitializeComponent();
        }

        public IYdiTableViewModel ViewModel => DataContext as IYdiTableViewModel;
    }
}
