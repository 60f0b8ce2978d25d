/*
 * Loads the table's markup and exposes its data context as the table view model, which is null
 * when another type is bound.
 */
using System.Windows;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    public partial class YciTableControl : TableControlBase, IYciTableControl, ICleanup
    {
        public YciTableControl()
        {
            this.InitializeComponent();
        }

        public IYciTableViewModel ViewModel
        {
            get { return this.DataContext as IYciTableViewModel; }
        }
    }
}
