using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.ComponentModel;
using System.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableCycleViewModel: TableRefParameterBaseViewModel<ITableRefCycle, ITableItemRefCycle, ITableItemCycleViewModel, ITableItemRefNodeCycle, ITableItemNodeCycleViewModel>, ITableCycleViewModel
    {
        public TableCycleViewModel(TablePresenterViewModel parentViewModel, ITableRefCycle table)
            : base(parentViewModel, table)
        {
            // Existing items are wrapped here because no add notification is raised for items
            // already present in the table.
            ParentViewModel = parentViewModel;

            // initial item
            foreach (ITableItemRefCycle itm in DataTable)
                OnItemAdded(itm);
        }

        public override ITableItemRefCycle CreateItem()
        {
            var data = base.CreateItem();

            // A new item starts with its main node value at 0 instead of null.
            data.MainNode.Value = 0;

            return data;
        }

        #region eventhandling

        // weak event helper
        readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Event fired when an item has changed
        /// </summary>
        public event EventHandler<EventArgs<ITableItemCycleViewModel, TableItemRefCycleProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

		/// <summary>
        /// Called by the sub view model TableItemCycleViewModel
		/// </summary>
        internal void FireItemChangeEvent(TableItemCycleViewModel tableItemCycleViewModel, EventArgs<TableItemRefCycleProperties> e)
		{
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemCycleViewModel, TableItemRefCycleProperties>(tableItemCycleViewModel, e.Argument));
		}
        
        protected sealed override ITableItemCycleViewModel OnItemAdded(ITableItemRefCycle item)
        {
            // add if new and item is not in collection
            if (MyItems.All(itm => itm.DataItem != item))
            {
                // create vm
                var itm = new TableItemCycleViewModel(this, item);

                // add to internal collection
                Factory.AddSyncToUiThread(InternalItems, itm);

                // return
                return itm;
            }

            return null;
        }

        /// <summary>
        /// Sets the table's display name, group colour and icon, shown wherever this table is
        /// listed.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // set name for mediator for this table
            DisplayName = Translation["Cycle_ControlDataFindReplaceDialog"].ToString();

            // set background color
            BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupCycles;

            // set icon
            IconResource = "Cycle16";
        }

        #endregion
    }
}
