/*
 * Represents one entry of the second stitch-length table for the UI. It reads and writes the
 * entry's type and Nps index through transactions, and builds one child view model per node. The
 * constructor subscribes to DataItem.TableItemChanged, and Cleanup unsubscribes before calling the
 * base cleanup. Each change is raised as PropertyChanged, then on this item's ItemChanged event,
 * and finally passed to the parent table through FireItemChangeEvent, so table-level listeners
 * hear about changes to any of its entries.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository item
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemStitchLengthSecondViewModel : TableItemRefParameterBaseViewModel<TableStitchLengthSecondViewModel, ITableItemRefStitchLengthSecond, ITableItemNodeStitchLengthSecondViewModel, ITableItemRefNodeStitchLengthSecond>,
                                                        ITableItemStitchLengthSecondViewModel
    {
        #region Lazy loaded Statics

        #endregion

        #region fields

        /// <summary>
        /// Holds the ItemChanged subscribers; OnTableItemChanged fires it after the matching
        /// PropertyChanged has been raised.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructor

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="parentViewModel"></param>
        /// <param name="tableDataItem"></param>
        public TableItemStitchLengthSecondViewModel(TableStitchLengthSecondViewModel parentViewModel, ITableItemRefStitchLengthSecond tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        #endregion

        #region Properties

        public string DebuggerDisplay
        {
            get
            {
                // Yields text such as "TableItemStitchLengthSecondViewModel Key : 5", with the
                // number taken from Key.Key; ToString returns the same text.
                return String.Format("{0} {1} : {2}", typeof(TableItemStitchLengthSecondViewModel).Name, "Key", Key.Key);
            }
        }

        public override string IndicatorText
        {
            get
            {
                // Only Index entries show an indicator: their Nps index, or "?" while it is unset.
                // Every other type shows an empty string, never null.
                switch (this.ItemType)
                {
                    case TableItemStitchLengthSecondType.Index:
                        // An index of 3, for example, is shown as "3".
                        if (NpsIndex != null)
                            return NpsIndex.ToString();
                        return "?";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Item type
        /// </summary>
        public TableItemStitchLengthSecondType ItemType
        {
            get { return DataItem.ItemType; }
            set
            {
                // Skipping equal values keeps a no-op assignment from opening a transaction; the
                // PropertyChanged for ItemType is raised by OnTableItemChanged, not by this
                // setter.
                if (this.ItemType != value)
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => DataItem.ItemType = value);
            }
        }

        /// <summary>
        /// Nps index
        /// </summary>
        public Nullable<ushort> NpsIndex
        {
            get { return DataItem.NpsIndex; }
            set
            {
                // Same guard for the nullable index: null equals null, so clearing an already
                // unset index does nothing.
                if (NpsIndex != value)
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => DataItem.NpsIndex = value);
            }
        }

        #endregion

        #region members

        public event EventHandler<EventArgs<TableItemRefStitchLengthSecondProperties>> ItemChanged
        {
            add
            {
                itemChangedUiWeakEvent.Add(value);
            }
            remove
            {
                itemChangedUiWeakEvent.Remove(value);
            }
        }

        public override void Cleanup()
        {
            DataItem.TableItemChanged -= OnTableItemChanged;
            // This class's own handler is removed first, then the base class finishes its cleanup.
            base.Cleanup();
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }

        /// <summary>
        /// Called after a node has been added.
        /// </summary>
        /// <param name="newItem">The added node</param>
        /// <param name="initial">True if this is the initial event. False otherwise</param>
        protected override ITableItemNodeStitchLengthSecondViewModel OnNodeAdded(ITableItemRefNodeStitchLengthSecond newItem, bool initial)
        {
            // Duplicate guard by reference: a node that already has a view model yields null and
            // nothing is added. With an empty collection All returns true, so the first node is
            // always wrapped.
            if (NodeViewModels.All(itm => itm.NodeItem != newItem))
            {
                var newModel = new TableItemNodeStitchLengthSecondViewModel(this, newItem);
                // During the initial fill the model is added straight to NodeViewModels; later
                // additions go through Factory.AddSyncToUiThread instead.
                if (initial)
                    NodeViewModels.Add(newModel);
                else
                    Factory.AddSyncToUiThread(NodeViewModels, newModel);

                return newModel;
            }
            return null;
        }

        #endregion

        #region private members

        private void OnTableItemChanged(object sender, EventArgs<TableItemRefStitchLengthSecondProperties> e)
        {
            // Only the listed properties raise PropertyChanged; every argument is still forwarded
            // to both events below.
            switch (e.Argument)
            {
                case TableItemRefStitchLengthSecondProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;
                case TableItemRefStitchLengthSecondProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;
                case TableItemRefStitchLengthSecondProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;
                case TableItemRefStitchLengthSecondProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;
                case TableItemRefStitchLengthSecondProperties.IsFavorite:
                    OnPropertyChanged(() => IsFavorite);
                    break;
                case TableItemRefStitchLengthSecondProperties.IsOverwritable:
                    OnPropertyChanged(() => IsOverwritable);
                    break;
                case TableItemRefStitchLengthSecondProperties.IsInSetup:
                    OnPropertyChanged(() => IsInSetup);
                    break;
                case TableItemRefStitchLengthSecondProperties.IsUsedInSintralFunction:
                    OnPropertyChanged(() => IsUsedInSintralFunction);
                    break;
                case TableItemRefStitchLengthSecondProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;
                case TableItemRefStitchLengthSecondProperties.ItemType:
                    OnPropertyChanged(() => ItemType);
                    break;
                case TableItemRefStitchLengthSecondProperties.NpsIndex:
                    OnPropertyChanged(() => NpsIndex);
                    break;
            }
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefStitchLengthSecondProperties>(e.Argument));

            // Gives the parent table the same property argument so it can fire its own item-level
            // event naming this entry.
            ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefStitchLengthSecondProperties>(e.Argument));
        }

        #endregion
    }
}
