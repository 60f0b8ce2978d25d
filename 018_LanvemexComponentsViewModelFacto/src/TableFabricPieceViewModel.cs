/*
 * Wraps a fabric-piece data table in a view model that keeps one item view model per data row,
 * each linked back to this table. The constructor stores the grading-data parent and then runs
 * OnItemAdded over every row already in the table.
 */
using System.Linq;
using System.Linq.Expressions;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableFabricPieceViewModel : TableRefBaseViewModel<ITableRefFabricPiece, ITableItemRefFabricPiece, ITableItemFabricPieceViewModel>, ITableFabricPieceViewModel
    {
        public TableFabricPieceViewModel(GradingDataViewModel parentViewModel, ITableRefFabricPiece table) : base(table)
        {
            ParentViewModel = parentViewModel;

            foreach (var item in DataTable)
            {
                OnItemAdded(item);
            }
        }

        public GradingDataViewModel ParentViewModel { get; }

        /// <summary>
        /// Returns null and adds nothing when a view model already wraps this data item. The check
        /// compares references, so a separate data object with equal contents still gets its own
        /// entry.
        /// </summary>
        protected sealed override ITableItemFabricPieceViewModel OnItemAdded(ITableItemRefFabricPiece item)
        {
            //Only add new item, if no item with the same data exists
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var newItem = new TableItemFabricPieceViewModel(this, item);
                Factory.AddSyncToUiThread(InternalItems, newItem);

                return newItem;
            }
            return null;
        }
        protected override void SetBaseInformation()
        {
        }
    }
}
