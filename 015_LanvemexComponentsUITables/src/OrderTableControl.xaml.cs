/*
 * Code-behind for the order table: builds the control from its XAML markup and exposes its
 * DataContext as an order table view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources;
using Lanvemex.Translation;
using Lanvemex.Vision;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaktionslogik für OrderTableControl.xaml
    /// </summary>
    public partial class OrderTableControl : TableControlBase, IOrderTableControl
    {
        public OrderTableControl() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null while the DataContext is unset or of another type, so callers must check
        /// before use.
        /// </summary>
        public IOrderTableViewModel ViewModel => DataContext as IOrderTableViewModel;
    }
}
