/*
 * Lists the second stitch-length table's entries as view models and relays their changes. The
 * constructor wraps every entry already in the data table through OnItemAdded, which skips entries
 * already wrapped. Each entry view model later reports its changes through FireItemChangeEvent,
 * which re-raises them on ItemChanged paired with the entry that changed. SetBaseInformation
 * supplies the title and background colour.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Linq;
    using Data.PatternData.Tables;
    using Infrastructure;

    public class TableStitchLengthSecondViewModel :
        TableRefParameterBaseViewModel<ITableRefStitchLengthSecond, ITableItemRefStitchLengthSecond, ITableItemStitchLengthSecondViewModel, ITableItemRefNodeStitchLengthSecond, ITableItemNodeStitchLengthSecondViewModel>,
        ITableStitchLengthSecondViewModel
    {
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableStitchLengthSecondViewModel(TablePresenterViewModel parentViewModel, ITableRefStitchLengthSecond table)
            : base(parentViewModel, table)
        {
            this.ParentViewModel = parentViewModel;
            // Fills the list at construction so the view starts with all existing entries;
            // OnItemAdded is sealed, so this call runs the version below.
            foreach (ITableItemRefStitchLengthSecond item in this.DataTable)
            {
                this.OnItemAdded(item);
            }
        }


        public override ITableItemRefStitchLengthSecond CreateItem()
        {
            return base.CreateItem();
        }

        public event EventHandler<EventArgs<ITableItemStitchLengthSecondViewModel, TableItemRefStitchLengthSecondProperties>> ItemChanged
        {
            add
            {
                this.itemChangedUiWeakEvent.Add(value);
            }

            remove
            {
                this.itemChangedUiWeakEvent.Remove(value);
            }
        }

        internal void FireItemChangeEvent(TableItemStitchLengthSecondViewModel tableItemStitchLengthSecondViewModel, EventArgs<TableItemRefStitchLengthSecondProperties> e)
        {
            // Builds new arguments carrying both the entry view model and the changed property, so
            // one table-level handler can serve all rows.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemStitchLengthSecondViewModel, TableItemRefStitchLengthSecondProperties>(tableItemStitchLengthSecondViewModel, e.Argument));
        }

        protected sealed override ITableItemStitchLengthSecondViewModel OnItemAdded(ITableItemRefStitchLengthSecond item)
        {
            // A data item that already has a view model yields null and is not added twice.
            if (this.MyItems.All(itm => itm.DataItem != item))
            {
                var newItem = new TableItemStitchLengthSecondViewModel(this, item);
                Factory.AddSyncToUiThread(this.InternalItems, newItem);
                return newItem;
            }

            return null;
        }

        protected override void SetBaseInformation()
        {
            // The title comes from the translation table under the "NpsTableTitle" key, not from
            // the data table.
            this.DisplayName = this.Translation["NpsTableTitle"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupStichLength;
        }
    }
}
