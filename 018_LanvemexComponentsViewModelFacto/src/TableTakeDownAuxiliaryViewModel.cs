/*
 * Lists the take-down auxiliary table's entries as view models and relays their changes to
 * table-level listeners. Construction wraps every entry already in the data table. When an entry
 * view model sees a change, it calls FireItemChangeEvent, which re-raises it on ItemChanged
 * together with that entry. SetBaseInformation gives the table its translated title, background
 * colour and icon.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Linq;
    using Data.PatternData.Tables;
    using Infrastructure;

    public class TableTakeDownAuxiliaryViewModel :
        TableRefParameterBaseViewModel<ITableRefTakeDownAuxiliary, ITableItemRefTakeDownAuxiliary,
            ITableItemTakeDownAuxiliaryViewModel, ITableItemRefNodeTakeDownAuxiliary,
            ITableItemNodeTakeDownAuxiliaryViewModel>, ITableTakeDownAuxiliaryViewModel
    {
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableTakeDownAuxiliaryViewModel(TablePresenterViewModel parentViewModel,
            ITableRefTakeDownAuxiliary table) : base(parentViewModel, table)
        {
            this.ParentViewModel = parentViewModel;
            // Existing entries are wrapped here so the list is complete from the start;
            // OnItemAdded is sealed, so this call runs the version below.
            foreach (ITableItemRefTakeDownAuxiliary item in this.DataTable)
            {
                this.OnItemAdded(item);
            }
        }

        public override ITableItemRefTakeDownAuxiliary CreateItem()
        {
            return base.CreateItem();
        }

        public event EventHandler<EventArgs<ITableItemTakeDownAuxiliaryViewModel, TableItemRefTakeDownAuxiliaryProperties>> ItemChanged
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

        internal void FireItemChangeEvent(TableItemTakeDownAuxiliaryViewModel tableItemTakeDownAuxiliaryViewModel, EventArgs<TableItemRefTakeDownAuxiliaryProperties> e)
        {
            // The change is passed on with the entry view model as payload and this table as
            // sender, so one handler can tell which row changed.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemTakeDownAuxiliaryViewModel, TableItemRefTakeDownAuxiliaryProperties>(tableItemTakeDownAuxiliaryViewModel, e.Argument));
        }

        protected sealed override ITableItemTakeDownAuxiliaryViewModel OnItemAdded(ITableItemRefTakeDownAuxiliary item)
        {
            // An entry that is already wrapped is skipped and null is returned; new ones are added
            // to InternalItems through Factory.AddSyncToUiThread.
            if (this.MyItems.All(itm => itm.DataItem != item))
            {
                var newItem = new TableItemTakeDownAuxiliaryViewModel(this, item);
                Factory.AddSyncToUiThread(this.InternalItems, newItem);
                return newItem;
            }

            return null;
        }

        protected override void SetBaseInformation()
        {
            this.DisplayName = this.Translation["TakeDownAuxiliary_ControlDataFindReplaceDialog"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupTakeDown;
            // Unlike the stitch-length table's setup, this one also sets an icon resource.
            this.IconResource = "AuxTakeDown16";
        }
    }
}
