/*
 * Wraps one racking-correction table entry for the UI, exposing its type and VCI index and
 * deriving the indicator text from them. Edits go to the data item inside a table-item
 * transaction. The UI learns of them only when the data item raises TableItemChanged.
 * OnTableItemChanged turns that into PropertyChanged notifications, then re-raises it on this
 * entry's ItemChanged and through the parent table's FireItemChangeEvent. OnNodeAdded wraps nodes
 * in TableItemNodeRackingCorrectionViewModel. Cleanup detaches the data-item subscription before
 * the base cleanup runs.
 */
#region Using Directives

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Diagnostics;
using System.Linq;

#endregion

namespace Lanvemex.Components.ViewModelFactory
{
    #region Type: TableItemRackingCorrectionViewModel

    /// <summary>
    /// The debugger and ToString both show DebuggerDisplay: the type name, then "Key : ", then the
    /// key's Key value.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemRackingCorrectionViewModel : TableItemRefParameterBaseViewModel<TableRackingCorrectionViewModel, ITableItemRefRackingCorrection,
        ITableItemNodeRackingCorrectionViewModel, ITableItemRefNodeRackingCorrection>, ITableItemRackingCorrectionViewModel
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
            get { return string.Format("{0} {1} : {2}", typeof (TableItemRackingCorrectionViewModel).Name, "Key", Key.Key); }
        }

        /// <summary>
        /// Marker text shown next to the entry: the VCI index for Index entries, "?" when that index
        /// is not set yet, and an empty string for every other type.
        /// </summary>
        public override string IndicatorText
        {
            get
            {
                switch (ItemType)
                {
                    case TableItemRackingCorrectionType.Index:
                        if (VciIndex != null)
                        {
                            return VciIndex.ToString();
                        }
                        return "?";
                    default:

                        return string.Empty;
                }
            }
        }

        public TableItemRackingCorrectionType ItemType
        {
            get { return DataItem.ItemType; }
            set
            {
                // An equal value opens no transaction. Nothing is notified here; PropertyChanged
                // comes from OnTableItemChanged when the data item reports the change.
                if (ItemType != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemViewModel, () => DataItem.ItemType = value);
                }
            }
        }

        /// <summary>
        /// Null means no index is assigned; the indicator then shows "?" for Index entries.
        /// </summary>
        public ushort? VciIndex
        {
            get { return DataItem.VciIndex; }
            set
            {
                // Nullable comparison treats null and null as equal, so clearing an index that is
                // already unset opens no transaction.
                if (VciIndex != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemViewModel, () => DataItem.VciIndex = value);
                }
            }
        }

        #endregion

        #region Events

        public event EventHandler<EventArgs<TableItemRefRackingCorrectionProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion

        #region Constructors

        public TableItemRackingCorrectionViewModel(TableRackingCorrectionViewModel parentViewModel, ITableItemRefRackingCorrection tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            // This subscription lasts until Cleanup removes it; the data item holds a reference to
            // this view model until then.
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        #endregion

        #region Methods

        public override void Cleanup()
        {
            // Detaching first stops the data item from calling back into an entry that is being
            // torn down.
            DataItem.TableItemChanged -= OnTableItemChanged;
            base.Cleanup();
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }

        #endregion

        #region abstract method overrides

        protected override ITableItemNodeRackingCorrectionViewModel OnNodeAdded(ITableItemRefNodeRackingCorrection newItem, bool initial)
        {
            // Nodes are matched by reference. If a view model already wraps this node, the method
            // returns null and creates no duplicate.
            if (NodeViewModels.All(itm => itm.NodeItem != newItem))
            {
                var result = new TableItemNodeRackingCorrectionViewModel(this, newItem);
                // During initial loading, the view model is added to NodeViewModels directly.
                // Later additions go through Factory.AddSyncToUiThread.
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

        private void OnTableItemChanged(object sender, EventArgs<TableItemRefRackingCorrectionProperties> e)
        {
            // Each data-item property maps to the view model property of the same name. A value
            // not listed here raises no PropertyChanged but is still forwarded below.
            switch (e.Argument)
            {
                case TableItemRefRackingCorrectionProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;

                case TableItemRefRackingCorrectionProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;

                case TableItemRefRackingCorrectionProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;

                case TableItemRefRackingCorrectionProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;

                case TableItemRefRackingCorrectionProperties.IsFavorite:
                    OnPropertyChanged(() => IsFavorite);
                    break;

                case TableItemRefRackingCorrectionProperties.IsOverwritable:
                    OnPropertyChanged(() => IsOverwritable);
                    break;

                case TableItemRefRackingCorrectionProperties.IsInSetup:
                    OnPropertyChanged(() => IsInSetup);
                    break;

                case TableItemRefRackingCorrectionProperties.IsUsedInSintralFunction:
                    OnPropertyChanged(() => IsUsedInSintralFunction);
                    break;

                case TableItemRefRackingCorrectionProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;

                // IndicatorText depends on ItemType and VciIndex, so it is notified with both.
                case TableItemRefRackingCorrectionProperties.ItemType:
                    OnPropertyChanged(() => ItemType);
                    OnPropertyChanged(() => IndicatorText);
                    break;
                case TableItemRefRackingCorrectionProperties.VciIndex:
                    OnPropertyChanged(() => VciIndex);
                    OnPropertyChanged(() => IndicatorText);
                    break;
            }

            // Subscribers of this entry hear the change first. The parent table then re-raises it
            // with this entry attached, so table-level listeners need not subscribe to every
            // entry.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefRackingCorrectionProperties>(e.Argument));
            ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefRackingCorrectionProperties>(e.Argument));
        }
        #endregion
    }

    #endregion
}
