/*
 * Wraps one take-down auxiliary table entry for binding, exposing its item type and WPFIndex and
 * building a child view model for each node of the entry. Edits go to the data item through
 * parameter-update transactions. Changes reported by the data item come back through
 * OnTableItemChanged, which raises property notices, fires this entry's ItemChanged event and then
 * passes the same change up to the owning table view model. OnNodeAdded uses its initial flag to
 * decide how a new node view model joins NodeViewModels, and Cleanup detaches from the data item
 * before the base cleanup runs.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Data;
    using Data.PatternData.Tables;
    using Infrastructure;

    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemTakeDownAuxiliaryViewModel :
        TableItemRefParameterBaseViewModel<TableTakeDownAuxiliaryViewModel,
            ITableItemRefTakeDownAuxiliary, ITableItemNodeTakeDownAuxiliaryViewModel,
            ITableItemRefNodeTakeDownAuxiliary>, ITableItemTakeDownAuxiliaryViewModel
    {
        /// <summary>
        /// Subscribers of ItemChanged are kept here rather than in a delegate field;
        /// OnTableItemChanged is the only place it is fired.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableItemTakeDownAuxiliaryViewModel(TableTakeDownAuxiliaryViewModel parentViewModel,
            ITableItemRefTakeDownAuxiliary tableDataItem) : base(parentViewModel, tableDataItem)
        {
            // Undone in Cleanup; without that call the data item keeps this view model reachable
            // through the handler.
            this.DataItem.TableItemChanged += this.OnTableItemChanged;
        }

        /// <summary>
        /// For an entry whose Key.Key is 12 this gives "TableItemTakeDownAuxiliaryViewModel Key :
        /// 12"; ToString returns the same text.
        /// </summary>
        public string DebuggerDisplay =>
            string.Format("{0} {1} : {2}", typeof(TableItemTakeDownAuxiliaryViewModel).Name, "Key", this.Key.Key);

        public override string IndicatorText
        {
            get
            {
                switch (this.ItemType)
                {
                    case TableItemTakeDownAuxiliaryType.Index:
                        // Only Index entries show an indicator, namely their WPFIndex, for
                        // example "3", or "?" while no index is set; all other types show an empty
                        // text.
                        return this.WPFIndex.HasValue ? this.WPFIndex.ToString() : "?";
                    default:
                        return string.Empty;
                }
            }
        }

        public TableItemTakeDownAuxiliaryType ItemType
        {
            get => this.DataItem.ItemType;
            set
            {
                // Equal values are skipped, so reassigning the current type starts no transaction.
                if (this.ItemType != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TransactionParameterUpdate,
                        () => this.DataItem.ItemType = value);
                }
            }
        }


        /// <summary>
        /// A null value means no index is set; for Index entries the indicator then shows
        /// "?".
        /// </summary>
        public ushort? WPFIndex
        {
            get => this.DataItem.WPFIndex;
            set
            {
                // Same guard as ItemType: an unchanged value, including null to null, writes
                // nothing.
                if (this.WPFIndex != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TransactionParameterUpdate,
                        () => this.DataItem.WPFIndex = value);
                }
            }
        }

        public event EventHandler<EventArgs<TableItemRefTakeDownAuxiliaryProperties>> ItemChanged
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

        public override void Cleanup()
        {
            // Detaches this class's own handler first, then lets the base class release what it
            // set up.
            this.DataItem.TableItemChanged -= this.OnTableItemChanged;
            base.Cleanup();
        }

        public override string ToString()
        {
            return this.DebuggerDisplay;
        }

        protected override ITableItemNodeTakeDownAuxiliaryViewModel OnNodeAdded(ITableItemRefNodeTakeDownAuxiliary newItem, bool initial)
        {
            // The interface comparison is by reference, so a node already wrapped by an existing
            // view model is skipped and null is returned instead of a second wrapper.
            if (this.NodeViewModels.All(itm => itm.NodeItem != newItem))
            {
                var item = new TableItemNodeTakeDownAuxiliaryViewModel(this, newItem);
                // Entries filled in during initial loading are added straight to the collection;
                // later additions go through Factory.AddSyncToUiThread.
                if (initial)
                {
                    this.NodeViewModels.Add(item);
                }
                else
                {
                    Factory.AddSyncToUiThread(this.NodeViewModels, item);
                }

                return item;
            }

            return null;
        }


        private void OnTableItemChanged(object sender, EventArgs<TableItemRefTakeDownAuxiliaryProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefTakeDownAuxiliaryProperties.Key:
                    this.OnPropertyChanged(() => this.Key);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.IsUsed:
                    this.OnPropertyChanged(() => this.IsUsed);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.IsUsedForSave:
                    this.OnPropertyChanged(() => this.IsUsedForSave);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.ItemColor:
                    this.OnPropertyChanged(() => this.ItemColor);
                    // Color is announced along with ItemColor so bindings to either refresh.
                    this.OnPropertyChanged(() => this.Color);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.IsFavorite:
                    this.OnPropertyChanged(() => this.IsFavorite);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.IsOverwritable:
                    this.OnPropertyChanged(() => this.IsOverwritable);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.SortIndex:
                    this.OnPropertyChanged(() => this.SortIndex);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.ItemType:
                    this.OnPropertyChanged(() => this.ItemType);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.WPFIndex:
                    this.OnPropertyChanged(() => this.WPFIndex);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.IsUsedInSintralFunction:
                    this.OnPropertyChanged(() => this.IsUsedInSintralFunction);
                    break;
                case TableItemRefTakeDownAuxiliaryProperties.IsInSetup:
                    this.OnPropertyChanged(() => this.IsInSetup);
                    break;
            }

            // Raised for every argument, also those the switch does not list. Own subscribers get
            // the plain property, while the parent wraps it together with this entry so
            // table-level listeners learn which row changed.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefTakeDownAuxiliaryProperties>(e.Argument));
            this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefTakeDownAuxiliaryProperties>(e.Argument));
        }
    }
}
