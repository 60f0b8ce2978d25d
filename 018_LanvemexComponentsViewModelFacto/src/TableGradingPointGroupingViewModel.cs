/*
 * Wraps a grading point grouping reference table, creating an item view model for each table entry
 * at construction. Entries that already have a view model are skipped, and OnItemAdded returns
 * null for them.
 */
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <inheritdoc cref="ITableGradingPointGroupingViewModel" />
    public class TableGradingPointGroupingViewModel :
        TableRefBaseViewModel<ITableRefGradingPointGrouping, ITableItemRefGradingPointGrouping,
            ITableItemGradingPointGroupingViewModel>, ITableGradingPointGroupingViewModel
    {
        /// <inheritdoc />
        public TableGradingPointGroupingViewModel(GradingDataViewModel parentViewModel, ITableRefGradingPointGrouping table) : base(table)
        {
            // Must be set before the items are created, because each item's constructor reaches
            // the grading point table through this parent.
            ParentViewModel = parentViewModel;

            foreach (var item in DataTable) { OnItemAdded(item); }
        }

        /// <inheritdoc />
        public GradingDataViewModel ParentViewModel { get; }

        /// <inheritdoc />
        protected sealed override ITableItemGradingPointGroupingViewModel OnItemAdded(ITableItemRefGradingPointGrouping item)
        {
            // The data item is compared by reference to find whether it is already wrapped.
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var viewModel = new TableItemGradingPointGroupingViewModel(this, item);
                Factory.AddSyncToUiThread(InternalItems, viewModel);
                return viewModel;
            }
            else
            {
                // Returns null for an entry that is already wrapped, so callers have to allow for
                // a null result.
                return null;
            }
        }

        /// <inheritdoc />
        protected override void SetBaseInformation() { }
    }
}
