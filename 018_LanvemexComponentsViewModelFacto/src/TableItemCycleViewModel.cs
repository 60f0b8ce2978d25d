using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Diagnostics;

namespace Lanvemex.Components.ViewModelFactory
{
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemCycleViewModel : TableItemRefParameterBaseViewModel<TableCycleViewModel, ITableItemRefCycle, ITableItemNodeCycleViewModel, ITableItemRefNodeCycle>, ITableItemCycleViewModel
    {
        public TableItemCycleViewModel(TableCycleViewModel parentViewModel, ITableItemRefCycle tableDataItem)
             : base(parentViewModel, tableDataItem)
        {
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        /// <summary>
        /// Counter value
        /// </summary>
        public ushort Counter
        {
            get { return DataItem.Counter; }
        }

        /// <summary>
        /// Counter name for all counters
        /// </summary>
        public string CounterName
        {
            get { return DataItem.CounterName; }
            set
            {
                // A null name is ignored rather than written, so the counter name can never be
                // cleared from the UI.
                if (CounterName != value && value != null)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefNodeCyclePropertiesViewModelProcessor, () => DataItem.CounterName = value);
                }
            }
        }

        /// <summary>
        /// Cycle behavior for JumpRelease counter
        /// </summary>
        public CycleBehaviorType CycleBehavior
        {
            get { return DataItem.CycleBehavior; }
            set
            {
                if (CycleBehavior != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefNodeCyclePropertiesViewModelProcessor, () => DataItem.CycleBehavior = value);
                }
            }
        }

        /// <summary>
        /// Cycle behavior for JumpRelease counter
        /// </summary>
        public ICycleBehaviorTypeItemViewModel CycleBehaviorTypeItemViewModel
        {
            // First throws if the shared list of behaviour types has no entry for the current
            // CycleBehavior, so every enum value needs an item there.
            get { return ViewModel.Factory.GetCycleBehaviorTypeViewModel().Items.First(itm => itm.Value == CycleBehavior); }
        }

        /// <summary>
        /// Same as Key.Key
        /// </summary>
        public string DebuggerDisplay
        {
            get { return string.Format("{0} {1} : {2}", typeof(TableItemCycleViewModel).Name, "Key", Key.Key); }
        }


        /// <summary>
        /// Gets a indicator button text for this item, null = no indicator are displayed
        /// Mainly for cycle types
        /// </summary>
        public override string IndicatorText
        {
            get
            {
                // CycleSwitch items show their RSIndex or "?" when it is null, counters show their name,
                // Direct shows an empty string, and any other type shows no indicator (null).
                switch (ItemType)
                {
                    // intensity cycle or intensity counter
                    case TableItemCycleType.CycleSwitch:
                        if (RSIndex != null) return RSIndex.ToString();
                        else return "?";

                    // counter
                    case TableItemCycleType.Counter: return CounterName;

                    // empty
                    case TableItemCycleType.Direct: return string.Empty;

                    // no indicator
                    default: return null;
                }
            }
        }
        /// <summary>
        /// Cycle type (intensity/counter/...)
        /// </summary>
        public TableItemCycleType ItemType
        {
            get { return DataItem.ItemType; }
            set
            {
                if (ItemType != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefNodeCyclePropertiesViewModelProcessor, () => DataItem.ItemType = value);
                }
            }
        }

        /// <summary>
        /// Maximum value for JumpRelease counter
        /// </summary>
        public ushort MaxValue
        {
            get { return DataItem.MaxValue; }
            set
            {
                if (MaxValue != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefNodeCyclePropertiesViewModelProcessor, () => DataItem.MaxValue = value);
                }
            }
        }

        /// <summary>
        /// Minimum value for JumpRelease counter
        /// </summary>
        public ushort MinValue
        {
            get { return DataItem.MinValue; }
            set
            {
                if (MinValue != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefNodeCyclePropertiesViewModelProcessor, () => DataItem.MinValue = value);
                }
            }
        }

        /// <summary>
        /// RS-Index (15-0)
        /// </summary>
        public ushort? RSIndex
        {
            get { return DataItem.RSIndex; }
            set
            {
                // Cast to int? so null equals null and null differs from any index; a write
                // happens only on a real change.
                if (!(RSIndex == value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefNodeCyclePropertiesViewModelProcessor, () => DataItem.RSIndex = value);
                }
            }
        }

        /// <summary>
        /// Items of different types sort CycleSwitch first, then Counter, then Direct; items of the same
        /// type, or other types, fall back to the base comparison.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // cycle
            TableItemCycleViewModel itm = obj as TableItemCycleViewModel;
            if (itm != null)
            {
                // different type
                if (ItemType != itm.ItemType)
                {
                    // Returning -1 for CycleSwitch and 1 for Direct is only consistent because the
                    // types already differ; two items of the same type never reach this switch.
                    switch (ItemType)
                    {
                        // self is RS
                        case TableItemCycleType.CycleSwitch: return -1;

                        // self is counter
                        case TableItemCycleType.Counter:

                            switch (itm.ItemType)
                            {
                                // obj is empty
                                case TableItemCycleType.Direct: return -1;

                                // obj is RS
                                case TableItemCycleType.CycleSwitch: return 1;
                            }

                            // A counter compared with a type not listed here falls through to the
                            // base comparison.
                            break;

                        // self is empty
                        case TableItemCycleType.Direct: return 1;
                    }
                }
            }

            return base.CompareTo(obj);
        }


        #region eventhandling

        // weak event helper
        readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Raised when a property of the table item has changed
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefCycleProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        public override void Cleanup()
        {
            // remove events from binding base and unregister from table item
            DataItem.TableItemChanged -= OnTableItemChanged;
            // Unhooking from the data item before base cleanup keeps late change notifications
            // from reaching a view model that is being torn down.
            base.Cleanup();
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }

        /// <summary>
        /// Create view model and register it.
        /// </summary>
        /// <param name="newItem"></param>
        /// <returns>The registered view model. Null if not registered.</returns>
        protected override ITableItemNodeCycleViewModel OnNodeAdded(ITableItemRefNodeCycle newItem, bool initial)
        {
            // Skips a node that already has a view model, so a repeated add notification creates
            // no duplicate; null is returned in that case.
            if (NodeViewModels.All(itm => itm.NodeItem != newItem))
            {
                var itm = new TableItemNodeCycleViewModel(this, newItem);

                // During initial building the node is added directly; later additions are
                // marshalled to the UI thread because the collection is bound.
                if (initial)
                    NodeViewModels.Add(itm);
                else
                    Factory.AddSyncToUiThread(NodeViewModels, itm);

                return itm;
            }

            return null;
        }

        private void OnTableItemChanged(object sender, EventArgs<TableItemRefCycleProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefCycleProperties.Key: OnPropertyChanged(() => Key); break;
                case TableItemRefCycleProperties.IsUsed: OnPropertyChanged(() => IsUsed); break;
                case TableItemRefCycleProperties.IsUsedForSave: OnPropertyChanged(() => IsUsedForSave); break;
                // A colour change raises both ItemColor and Color, since both read the same data.
                case TableItemRefCycleProperties.ItemColor: OnPropertyChanged(() => ItemColor); OnPropertyChanged(() => Color); break;
                case TableItemRefCycleProperties.IsFavorite: OnPropertyChanged(() => IsFavorite); break;
                case TableItemRefCycleProperties.IsOverwritable: OnPropertyChanged(() => IsOverwritable); break;
                // IndicatorText depends on RSIndex and CounterName, so it is refreshed with them;
                // an ItemType change refreshes it as well.
                case TableItemRefCycleProperties.RSIndex: OnPropertyChanged(() => RSIndex); OnPropertyChanged(() => IndicatorText); break;
                case TableItemRefCycleProperties.CounterName: OnPropertyChanged(() => CounterName); OnPropertyChanged(() => IndicatorText); break;
                case TableItemRefCycleProperties.ItemType: OnPropertyChanged(() => ItemType); OnPropertyChanged(() => IndicatorText); break;
                case TableItemRefCycleProperties.MinValue: OnPropertyChanged(() => MinValue); break;
                case TableItemRefCycleProperties.MaxValue: OnPropertyChanged(() => MaxValue); break;
                // The selected behaviour item is derived from CycleBehavior and must be refreshed
                // together with it.
                case TableItemRefCycleProperties.CycleBehavior: OnPropertyChanged(() => CycleBehavior); OnPropertyChanged(() => CycleBehaviorTypeItemViewModel); break;
                case TableItemRefCycleProperties.SortIndex: OnPropertyChanged(() => SortIndex); break;
                case TableItemRefCycleProperties.IsUsedInSintralFunction: OnPropertyChanged(() => IsUsedInSintralFunction); break;
                case TableItemRefCycleProperties.IsInSetup: OnPropertyChanged(() => IsInSetup); break;
            }
                
            // fire event
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefCycleProperties>(e.Argument));

            // fire table event
            ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefCycleProperties>(e.Argument));
        }

        #endregion
    }
}
