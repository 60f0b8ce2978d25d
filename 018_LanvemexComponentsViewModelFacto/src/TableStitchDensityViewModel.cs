/*
 * Holds the stitch density item view models of one grading data view model. It creates a
 * TableItemStitchDensityViewModel for each table item in the constructor and for items added
 * later, and skips any data item that is already wrapped, in which case OnItemAdded returns null.
 */
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableStitchDensityViewModel :
                    TableRefBaseViewModel<ITableRefStitchDensity, ITableItemRefStitchDensity, ITableItemStitchDensityViewModel>,
                    ITableStitchDensityViewModel
    {


        public TableStitchDensityViewModel(GradingDataViewModel parentViewModel, ITableRefStitchDensity table)
            : base(table)
        {
            // Assigned first, since the items built below later reach the grading and shape data
            // through this parent.
            ParentViewModel = parentViewModel;
            foreach (var item in DataTable)
            {
                OnItemAdded(item);
            }
        }


        public GradingDataViewModel ParentViewModel { get; }


        protected sealed override ITableItemStitchDensityViewModel OnItemAdded(ITableItemRefStitchDensity item)
        {
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var tableItemViewModelStitchDensity = new TableItemStitchDensityViewModel(this, item);
                Factory.AddSyncToUiThread(InternalItems, tableItemViewModelStitchDensity);
                return tableItemViewModelStitchDensity;
            }
            return null;
        }


        /// <summary>
        /// Sets no display name for this table.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
    }
}
