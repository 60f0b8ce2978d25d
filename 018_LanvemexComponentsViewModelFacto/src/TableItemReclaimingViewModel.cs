/*
 * Wraps one reclaiming table entry for the UI, exposing its type and PNP index and deriving the
 * indicator text from them. Property edits reach the data item inside a table-item transaction.
 * The data item's TableItemChanged then comes back through OnTableItemChanged, which raises
 * PropertyChanged and forwards the change to this entry's ItemChanged and to the parent table.
 * CompareTo sorts Index entries ahead of Direct ones. OnNodeAdded creates
 * TableItemNodeReclaimingViewModel instances, which keep a reference back to this entry.
 */
#region Using Directives

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;

#endregion

namespace Lanvemex.Components.ViewModelFactory
{
    #region Type: TableItemReclaimingViewModel

    /// <summary>
    /// DebuggerDisplay gives the type name, "Key : " and the key's Key value; ToString returns the
    /// same text.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemReclaimingViewModel : TableItemRefParameterBaseViewModel<TableReclaimingViewModel, ITableItemRefReclaiming,
        ITableItemNodeReclaimingViewModel, ITableItemRefNodeReclaiming>, ITableItemReclaimingViewModel
    {
        #region Events

        /// <summary>
        /// Holds the handlers of the ItemChanged event declared below.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Properties

        public string DebuggerDisplay
        {
            get { return string.Format("{0} {1} : {2}", typeof (TableItemReclaimingViewModel).Name, "Key", Key.Key); }
        }

        /// <summary>
        /// Marker text: empty for Direct, the PNP index for Index entries, "?" when that index is
        /// unset, and null for any other type value.
        /// </summary>
        public override string IndicatorText
        {
            get
            {
                switch (ItemType)
                {
                    case TableItemReclaimingType.Direct:
                        return string.Empty;
                    case TableItemReclaimingType.Index:
                        if (PnpIndex != null)
                        {
                            return PnpIndex.ToString();
                        }
                        return "?";
                }
                return null;
            }
        }

        public TableItemReclaimingType ItemType
        {
            get { return DataItem.ItemType; }
            set
            {
                // Skipping equal values avoids an empty transaction. The UI is notified later,
                // when the data item reports ItemType and OnTableItemChanged runs.
                if (ItemType != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemViewModel, () => DataItem.ItemType = value);
                }
            }
        }

        public ushort? PnpIndex
        {
            get { return DataItem.PnpIndex; }
            set
            {
                // Nullable comparison: null equals null, and null differs from any number, so
                // setting an unset index to 0 does write.
                if (PnpIndex != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemViewModel, () => DataItem.PnpIndex = value);
                }
            }
        }

        #endregion

        #region Events

        public event EventHandler<EventArgs<TableItemRefReclaimingProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion

        #region Constructors

        public TableItemReclaimingViewModel(TableReclaimingViewModel parentViewModel, ITableItemRefReclaiming tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            // Kept until Cleanup removes it; the data item holds a reference to this view model
            // until then.
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Orders Index entries before Direct ones; entries of the same type, or a comparison with
        /// another kind of object, fall back to the base ordering. Example: an Index entry compared
        /// with a Direct one returns -1.
        /// </summary>
        public override int CompareTo(object obj)
        {
            var temp = obj as TableItemReclaimingViewModel;
            if (temp != null)
            {
                if (ItemType == temp.ItemType)
                {
                    return base.CompareTo(obj);
                }
                // The types differ here, so only this entry's type decides: Direct sorts after the
                // other entry and Index before it. Any other type value falls through to the base
                // ordering below.
                switch (ItemType)
                {
                    case TableItemReclaimingType.Direct:
                        return 1;
                    case TableItemReclaimingType.Index:
                        return -1;
                }
            }

            // Also reached when obj is null or not a reclaiming entry, because the as cast then
            // yields null.
            return base.CompareTo(obj);
        }

        public override void Cleanup()
        {
            // Detaching before the base cleanup stops further change callbacks into this entry.
            DataItem.TableItemChanged -= OnTableItemChanged;
            base.Cleanup();
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }
        #endregion

        #region abstract method overrides

        protected override ITableItemNodeReclaimingViewModel OnNodeAdded(ITableItemRefNodeReclaiming newItem, bool initial)
        {
            // Nodes are compared by reference. An already wrapped node yields null, so callers
            // must handle a null result.
            if (NodeViewModels.All(itm => itm.NodeItem != newItem))
            {
                var result = new TableItemNodeReclaimingViewModel(this, newItem);
                // The initial load adds to NodeViewModels directly. Later additions go through
                // Factory.AddSyncToUiThread.
                if (initial)
                {
                    NodeViewModels.Add(result);
                }
                else
                {
                    Factory.AddSyncToUiThread(NodeViewModels, result);
                }

                return result;
            }

            return null;
        }
        #endregion

        #region Private Methods

        private void OnTableItemChanged(object sender, EventArgs<TableItemRefReclaimingProperties> e)
        {
            // Maps each data-item property to the matching view model property. Unlisted values
            // raise no PropertyChanged but are still forwarded at the end.
            switch (e.Argument)
            {
                case TableItemRefReclaimingProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;

                case TableItemRefReclaimingProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;

                case TableItemRefReclaimingProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;

                // A colour change is reported for both ItemColor and Color, so bindings to either
                // one refresh.
                case TableItemRefReclaimingProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    OnPropertyChanged(() => Color);
                    break;

                case TableItemRefReclaimingProperties.IsFavorite:
                    OnPropertyChanged(() => IsFavorite);
                    break;

                case TableItemRefReclaimingProperties.IsOverwritable:
                    OnPropertyChanged(() => IsOverwritable);
                    break;

                // IndicatorText is derived from ItemType and PnpIndex, so it is refreshed with both.
                case TableItemRefReclaimingProperties.PnpIndex:
                    OnPropertyChanged(() => PnpIndex);
                    OnPropertyChanged(() => IndicatorText);
                    break;

                case TableItemRefReclaimingProperties.ItemType:
                    OnPropertyChanged(() => ItemType);
                    OnPropertyChanged(() => IndicatorText);
                    break;

                case TableItemRefReclaimingProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;

                case TableItemRefReclaimingProperties.IsUsedInSintralFunction:
                    OnPropertyChanged(() => IsUsedInSintralFunction);
                    break;

                case TableItemRefReclaimingProperties.IsInSetup:
                    OnPropertyChanged(() => IsInSetup);
                    break;
            }

            // Entry-level subscribers run first. The parent table then re-raises the change with
            // this entry attached.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefReclaimingProperties>(e.Argument));
            ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefReclaimingProperties>(e.Argument));
        }
        #endregion
    }

    #endregion
}
