/*
 * Presents the reclaiming table as a list of entry view models. The constructor wraps each data
 * item through OnItemAdded, and the duplicate check there stops an item from being wrapped twice.
 * Each entry reports its data changes through FireItemChangeEvent, which re-raises them on this
 * table's ItemChanged with the entry attached.
 */
#region Using Directives

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Linq;

#endregion

namespace Lanvemex.Components.ViewModelFactory
{
    #region Type: TableReclaimingViewModel

    public class TableReclaimingViewModel : TableRefParameterBaseViewModel<
        ITableRefReclaiming,
        ITableItemRefReclaiming,
        ITableItemReclaimingViewModel,
        ITableItemRefNodeReclaiming,
        ITableItemNodeReclaimingViewModel>, ITableReclaimingViewModel
    {
        #region Events

        /// <summary>
        /// Holds the handlers of ItemChanged; FireItemChangeEvent raises it.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructors

        public TableReclaimingViewModel(TablePresenterViewModel parentViewModel, ITableRefReclaiming table)
            : base(parentViewModel, table)
        {
            ParentViewModel = parentViewModel;

            // Every item already in DataTable gets a view model here. Items that already have one
            // are skipped by OnItemAdded.
            foreach (var item in DataTable)
            {
                OnItemAdded(item);
            }
        }
        #endregion

        #region Methods

        public override ITableItemRefReclaiming CreateItem()
        {
            return base.CreateItem();
        }

        /// <summary>
        /// Works like <see cref="TableItemChanged"/> but instead of repeatedly passing the <see cref="TableReclaimingViewModel"/>
        /// to the event handler, the <see cref="TableItemRefBaseViewModel"/> instance itself is retrieved.
        /// </summary>
        public event EventHandler<EventArgs<ITableItemReclaimingViewModel, TableItemRefReclaimingProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Only entries of this table call this, from their change handler. Listeners receive the
        /// table as sender and the entry with the changed property.
        /// </summary>
        internal void FireItemChangeEvent(TableItemReclaimingViewModel tableItemReclaimingViewModel,
            EventArgs<TableItemRefReclaimingProperties> e)
        {
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemReclaimingViewModel, TableItemRefReclaimingProperties>(tableItemReclaimingViewModel, e.Argument));
        }
        #endregion

        #region abstract method overrides
        #endregion

        #region Overrides

        protected sealed override ITableItemReclaimingViewModel OnItemAdded(ITableItemRefReclaiming item)
        {
            // Data items are matched by reference against MyItems. A match yields null; otherwise
            // the new entry is added to InternalItems through Factory.AddSyncToUiThread.
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var result = new TableItemReclaimingViewModel(this, item);

                Factory.AddSyncToUiThread(InternalItems, result);
                return result;
            }

            return null;
        }

        protected override void SetBaseInformation()
        {
            // The title comes from a translation entry and the background from the stitch-length
            // colour group; no icon resource is set here.
            DisplayName = Translation["PnpTableTitle"].ToString();
            BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupStichLength;
        }
        #endregion
    }

    #endregion
}
