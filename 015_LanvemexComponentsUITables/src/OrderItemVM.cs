/*
 * Presents a table item as a row view model that also exposes an order item view model, and sets
 * drag-and-drop rules for reordering rows.
 */
using System.Diagnostics;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    [DebuggerDisplay("OrderItemVM Key = {Key}")]
    public class OrderItemVM : TableDataBaseItemVM, IDragDropItem
    {
        private readonly IOrderItemViewModel orderItemViewModel;

        public OrderItemVM(ITableItemBase item, IOrderItemViewModel orderItemViewModel) : base(item)
        {
            this.orderItemViewModel = orderItemViewModel;
        }

        public bool CanDrag
        {
            get { return IsSubItem; }
        }
        public bool CanDrop
        {
            get { return true; }
        }

        public bool CanDropItem(IDragDropItem dragDropItem)
        {
            OrderItemVM item = dragDropItem as OrderItemVM;
            // A drop is accepted only between two sub-items with the same MainIndex, so sub-items
            // under main index 2 can swap among themselves but not move under 3; sources that are
            // not OrderItemVM fail the cast and are rejected.
            return item!=null && MainIndex == item.MainIndex  && IsSubItem && item.IsSubItem;
        }

        public string NameValidationTextError => 
            Translation["Table_ShapeMeasurement_ColumnDescription_ErrorText"].ToString();

        public IOrderItemViewModel OrderItemViewModel
        {
            get { return orderItemViewModel; }
        }
    }

}
