using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// This ViewModel class represents the ControlDimensioning containing a set of ControlDimensioning.
    /// </summary>
    public class TableControlDimensioningViewModel : TableRefBaseViewModel<ITableRefControlDimensioning, ITableItemRefControlDimensioning, ITableItemControlDimensioningViewModel>, ITableControlDimensioningViewModel
    {
        /// <summary>
        /// Initializes a new instance of the TableControlDimensioningViewModel class.
        /// </summary>
        /// <param name="parentViewModel">The parent ViewModel containing this ViewModel.</param>
        /// <param name="table">The DataModel of the ControlDimensioning table.</param>
        public TableControlDimensioningViewModel(GradingDataViewModel parentViewModel, ITableRefControlDimensioning table)
            : base(table)
        {
            // The parent must be set before items are created, because the item view models reach
            // the grading data through it.
            this.ParentViewModel = parentViewModel;

            // Wraps every row already in the table; rows added later come in through OnItemAdded
            // from the base class.
            foreach (var item in this.DataTable)
            {
                this.OnItemAdded(item);
            }
        }

        /// <summary>
        /// Gets the parent ViewModel containing this ViewModel.
        /// </summary>
        public GradingDataViewModel ParentViewModel { get; }

        /// <summary>
        /// Method to add a table entry when a new entry is added to the data table
        /// </summary>
        /// <param name="item">The data item that was added.</param>
        protected override sealed ITableItemControlDimensioningViewModel OnItemAdded(ITableItemRefControlDimensioning item)
        {
            // Rows that are already wrapped are skipped and null is returned, so a duplicate add
            // event creates no second view model.
            if(this.MyItems.All(itm => itm.DataItem != item))
            {
                var vm = new TableItemControlDimensioningViewModel(this, item);
                Factory.AddSyncToUiThread(this.InternalItems, vm);
                return vm;
            }

            return null;
        }


        protected override void SetBaseInformation()
        {
        }

        /// <summary>
        /// This method creates a new item of type TableItemRefBase using the underlying model
        /// and adds a size specific control dimensioning for each shape size.
        /// </summary>
        /// <returns>The newly created item.</returns>
        public override ITableItemRefControlDimensioning CreateItem()
        {
            var dataItem = base.CreateItem();
            // Creates one size-specific entry per shape size, so a table with three sizes gives
            // the new item three entries; with no sizes the item has none.
            foreach(var shapeSizeItemVm in this.ParentViewModel.ParentViewModel.Items)
            {
                var dataSizeSpecificControlDimensioningData = dataItem.CreateSizeSpecificControlDimensioningData();
                // Only the shape size id is set here; any other values stay at what the data
                // item's factory gives them.
                dataSizeSpecificControlDimensioningData.ShapeSizeId = shapeSizeItemVm.Id;
                dataItem.AddSizeSpecificControlDimensioningData(dataSizeSpecificControlDimensioningData);
            }
            return dataItem;
        }
    }
}
