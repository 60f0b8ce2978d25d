/*
 * Builds the view models for a take-down main table: the table view model wraps each data item in
 * an item view model, and each item view model wraps its nodes in node view models. Property
 * setters on items and nodes write through to the data objects inside a transaction, and only when
 * the new value differs. Change notifications from the data objects come back as property-changed
 * notifications plus a re-raised event. Item changes also bubble up to the table's ItemChanged, so
 * a subscriber there sees which item changed and which property. Node changes are raised only on
 * the node.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.System;
using Lanvemex.Vision;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Table-level view model; the base class receives the table and parent view model, and this
    /// class supplies the item wrappers and the table's display settings.
    /// </summary>
    public class TableTakeDownMainViewModel : TableRefParameterBaseViewModel<ITableRefTakeDownMain, ITableItemRefTakeDownMain, ITableItemTakeDownMainViewModel, ITableItemRefNodeTakeDownMain, ITableItemNodeTakeDownMainViewModel>, ITableTakeDownMainViewModel
    {
        /// <summary>
        /// Stores ItemChanged subscribers; it is fired from FireItemChangeEvent, which item view
        /// models call.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableTakeDownMainViewModel(TablePresenterViewModel parentViewModel, ITableRefTakeDownMain table)
            : base(parentViewModel, table)
        {
            this.ParentViewModel = parentViewModel;
            // Wraps the items already in the table at construction time. OnItemAdded skips any
            // item that already has a view model, so an item added here and again by the base
            // class gets only one wrapper.
            foreach (var item in DataTable)
            {
                OnItemAdded(item);
            }
        }

        /// <summary>
        /// New items get their main node value set to 0 after the base class has created them.
        /// </summary>
        public override ITableItemRefTakeDownMain CreateItem()
        {
            var tableItemRefTakeDownMain = base.CreateItem();
            tableItemRefTakeDownMain.MainNode.Value = 0;
            return tableItemRefTakeDownMain;
        }

        /// <summary>
        /// The add and remove accessors hand subscribers to itemChangedUiWeakEvent instead of a
        /// compiler-generated delegate field.
        /// </summary>
        public event EventHandler<System.EventArgs<ITableItemTakeDownMainViewModel, TableItemRefTakeDownMainProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Called by TableItemTakeDownMainViewModel.OnTableItemChanged. It re-raises an item's
        /// change as a table event that carries both the item view model and the changed property.
        /// </summary>
        internal void FireItemChangeEvent(TableItemTakeDownMainViewModel tableItemTakeDownMainViewModel, System.EventArgs<TableItemRefTakeDownMainProperties> e)
        {
            itemChangedUiWeakEvent.FireEvent(this, new System.EventArgs<ITableItemTakeDownMainViewModel, TableItemRefTakeDownMainProperties>(tableItemTakeDownMainViewModel, e.Argument));
        }

        /// <summary>
        /// Returns the new wrapper, or null when MyItems already holds a view model for this data
        /// item. The check compares DataItem by reference and scans the whole list, so its cost
        /// grows with the item count.
        /// </summary>
        protected sealed override ITableItemTakeDownMainViewModel OnItemAdded(ITableItemRefTakeDownMain item)
        {
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var model = new TableItemTakeDownMainViewModel(this, item);
                // The new wrapper is added to InternalItems through Factory.AddSyncToUiThread
                // rather than by a direct Add.
                Factory.AddSyncToUiThread(InternalItems, model);
                return model;
            }
            return null;
        }

        protected override void SetBaseInformation()
        {
            // The display name comes from the translation table under the given key; the colour
            // and icon are fixed for this table kind.
            DisplayName = Translation["TakeDownMain_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupTakeDown;
            IconResource = "MainTakeDown16";
        }
    }

    /// <summary>
    /// The debugger shows the DebuggerDisplay string, for example "TableItemTakeDownMainViewModel
    /// Key : 7" when Key.Key is 7.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemTakeDownMainViewModel : TableItemRefParameterBaseViewModel<TableTakeDownMainViewModel, ITableItemRefTakeDownMain, ITableItemNodeTakeDownMainViewModel, ITableItemRefNodeTakeDownMain>, ITableItemTakeDownMainViewModel
    {
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// View model for one take-down main item. It relays data changes as property-changed
        /// notifications and as events on both itself and its parent table.
        /// </summary>
        public TableItemTakeDownMainViewModel(TableTakeDownMainViewModel parentViewModel, ITableItemRefTakeDownMain tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            // Subscribes to the data item's change event; Cleanup removes this subscription.
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        public string DebuggerDisplay
        {
            get { return string.Format("{0} {1} : {2}", typeof(TableItemTakeDownMainViewModel).Name, "Key", Key.Key); }
        }

        public override string IndicatorText
        {
            // Only Index items show an indicator: the WMF index, or "?" when none is set. Every
            // other type shows an empty string.
            get
            {
                var itemType = ItemType;
                if (itemType == TableItemTakeDownMainType.Index)
                {
                    // A set index is shown as its number (a WMFIndex of 12 displays "12"); an
                    // Index item with no index shows "?".
                    return WMFIndex.HasValue
                        ? WMFIndex.ToString()
                        : "?";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Setting the current value again does nothing. Otherwise the write runs inside a
        /// transaction, and the resulting change notification arrives back through
        /// OnTableItemChanged rather than from this setter.
        /// </summary>
        public TableItemTakeDownMainType ItemType
        {
            get { return DataItem.ItemType; }
            set
            {
                if (ItemType != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change, () => DataItem.ItemType = value);
                }
            }
        }

        /// <summary>
        /// Same pattern as ItemType: the data item holds the value, and a change is written only
        /// when it differs, inside a transaction.
        /// </summary>
        public ushort? WMFIndex
        {
            get { return DataItem.WMFIndex; }
            set
            {
                if (WMFIndex != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change, () => DataItem.WMFIndex = value);
                }
            }
        }

        public event EventHandler<System.EventArgs<TableItemRefTakeDownMainProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        public override void Cleanup()
        {
            // Unsubscribes before the base cleanup so the data item no longer calls into this view
            // model afterwards.
            DataItem.TableItemChanged -= OnTableItemChanged;
            base.Cleanup();
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }

        /// <summary>
        /// Returns the new node wrapper, or null if a wrapper for this node already exists. The
        /// existing wrappers are compared by NodeItem reference.
        /// </summary>
        protected override ITableItemNodeTakeDownMainViewModel OnNodeAdded(ITableItemRefNodeTakeDownMain newItem, bool initial)
        {
            if (NodeViewModels.All(itm => itm.NodeItem != newItem))
            {
                var model = new TableItemNodeTakeDownMainViewModel(this, newItem);
                // During the initial fill the wrapper is added to NodeViewModels directly. For
                // later additions it goes through Factory.AddSyncToUiThread.
                if (initial)
                {
                    NodeViewModels.Add(model);
                }
                else
                {
                    Factory.AddSyncToUiThread(NodeViewModels, model);
                }
                return model;
            }
            return null;
        }

        /// <summary>
        /// Maps each data-item property to the view-model property that depends on it, then raises
        /// the change on this item and on the parent table.
        /// </summary>
        private void OnTableItemChanged(object sender, System.EventArgs<TableItemRefTakeDownMainProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefTakeDownMainProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;
                case TableItemRefTakeDownMainProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;
                case TableItemRefTakeDownMainProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;
                // A colour change raises notifications for both ItemColor and Color, so bindings
                // to either one refresh.
                case TableItemRefTakeDownMainProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    OnPropertyChanged(() => Color);
                    break;
                case TableItemRefTakeDownMainProperties.IsFavorite:
                    OnPropertyChanged(() => IsFavorite);
                    break;
                case TableItemRefTakeDownMainProperties.IsOverwritable:
                    OnPropertyChanged(() => IsOverwritable);
                    break;
                case TableItemRefTakeDownMainProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;
                case TableItemRefTakeDownMainProperties.ItemType:
                    OnPropertyChanged(() => ItemType);
                    break;
                case TableItemRefTakeDownMainProperties.WMFIndex:
                    OnPropertyChanged(() => WMFIndex);
                    break;
                case TableItemRefTakeDownMainProperties.IsUsedInSintralFunction:
                    OnPropertyChanged(() => IsUsedInSintralFunction);
                    break;
                case TableItemRefTakeDownMainProperties.IsInSetup:
                    OnPropertyChanged(() => IsInSetup);
                    break;
            }
            // These two events fire for every argument, including values that have no case above
            // and so raise no property-changed notification.
            itemChangedUiWeakEvent.FireEvent(this, new System.EventArgs<TableItemRefTakeDownMainProperties>(e.Argument));
            ParentViewModel.FireItemChangeEvent(this, new System.EventArgs<TableItemRefTakeDownMainProperties>(e.Argument));
        }
    }

    /// <summary>
    /// View model for one node of a take-down main item. It exposes the node's values, scales
    /// Value, MinValue and MaxValue between stored tenths and displayed units, and relays node
    /// changes.
    /// </summary>
    public class TableItemNodeTakeDownMainViewModel : TableItemNodeBaseViewModel<ITableItemRefNodeTakeDownMain>, ITableItemNodeTakeDownMainViewModel
    {
        /// <summary>
        /// Stores NodeChanged subscribers; it is fired at the end of OnNodeChanged for every node
        /// change.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableItemNodeTakeDownMainViewModel(TableItemTakeDownMainViewModel parentViewModel, ITableItemRefNodeTakeDownMain node)
            : base(node)
        {
            this.ParentViewModel = parentViewModel;
            // Subscribes to the node's change event; Cleanup removes this subscription.
            NodeItem.NodeChanged += OnNodeChanged;
        }

        public TableItemTakeDownMainViewModel ParentViewModel { get; }

        /// <summary>
        /// Every nullable setter in this class follows one rule: compare with the current value,
        /// and write inside a transaction only when they differ. Assigning null clears the stored
        /// value.
        /// </summary>
        public byte? BlockingControl
        {
            get { return NodeItem.BlockingControl; }
            set
            {
                if (BlockingControl != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change, 
                        () => NodeItem.BlockingControl = value);
                }
            }
        }

        public byte? CombControl
        {
            get { return NodeItem.CombControl; }
            set
            {
                if (CombControl != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,() => NodeItem.CombControl = value);
                }
            }
        }

        public byte? Impulse
        {
            get { return NodeItem.Impulse; }
            set
            {
                if (Impulse != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,() => NodeItem.Impulse = value);
                }
            }
        }

        public ushort? MaxNeedles
        {
            get { return NodeItem.MaxNeedles; }
            set
            {
                if (MaxNeedles != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,
                        () => NodeItem.MaxNeedles = value);
                }
            }
        }

        /// <summary>
        /// The node stores this as a ushort count of tenths; the getter divides by 10, so a stored
        /// 123 reads as 12.3.
        /// </summary>
        public double? MaxValue
        {
            get
            {
                var d = NodeItem.MaxValue;
                if (d.HasValue) return d.Value/10d;
                return null;
            }
            set
            {
                // The comparison uses the scaled double. A new value that rounds to the same
                // stored tenth (12.34 against a current 12.3) still differs here and writes the
                // same 123 again.
                if (MaxValue != value)
                {
                    ushort? newValue = null;
                    if (value != null)
                    {
                        // Scales to tenths and rounds with Math.Round's default
                        // round-half-to-even. For example, 12.25 becomes 122.5, then 122, which
                        // reads back as 12.2, not 12.3.
                        newValue = (ushort) Math.Round(value.Value*10);
                    }
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,() => NodeItem.MaxValue = newValue);
                }
            }
        }

        public ushort? MinNeedles
        {
            get { return NodeItem.MinNeedles; }
            set
            {
                if (MinNeedles != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,
                        () => NodeItem.MinNeedles = value);
                }
            }
        }

        /// <summary>
        /// Scaled like MaxValue: stored in tenths, read divided by 10 and written multiplied by 10
        /// and rounded. A stored 45 reads as 4.5.
        /// </summary>
        public double? MinValue
        {
            get
            {
                var d = NodeItem.MinValue;
                if (d.HasValue) return d.Value/10d;
                return null;
            }
            set
            {
                if (MinValue != value)
                {
                    ushort? newValue = null;
                    if (value != null)
                    {
                        newValue = (ushort) Math.Round(value.Value*10);
                    }
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,() => NodeItem.MinValue = newValue);
                }
            }
        }

        public byte? StopMotionControl
        {
            get { return NodeItem.StopMotionControl; }
            set
            {
                if (StopMotionControl != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,() => NodeItem.StopMotionControl = value);
                }
            }
        }

        public ushort? TurnBack
        {
            get { return NodeItem.TurnBack; }
            set
            {
                if (TurnBack != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,
                        () => NodeItem.TurnBack = value);
                }
            }
        }

        /// <summary>
        /// Nullable node type; null is passed through to the node unchanged.
        /// </summary>
        public WMNType? Type
        {
            get { return NodeItem.Type; }
            set
            {
                if (Type != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,() => NodeItem.Type = value);
                }
            }
        }

        /// <summary>
        /// Scaled like MinValue and MaxValue. Entering 7.05 gives 70.5, which rounds to even as 70
        /// and reads back as 7.
        /// </summary>
        public double? Value
        {
            get
            {
                var d = NodeItem.Value;
                if (d.HasValue) return d.Value/10d;
                return null;
            }
            set
            {
                if (Value != value)
                {
                    ushort? newValue = null;
                    if (value != null)
                    {
                        newValue = (ushort) Math.Round(value.Value*10);
                    }
                    TransactionManagerHelper.UseTransaction(TransactionId.TableItemTakeDownMainViewModel_item_change,() => NodeItem.Value = newValue);
                }
            }
        }

        /// <summary>
        /// Raised after each node change with the changed property. Unlike the item's ItemChanged,
        /// nothing here forwards it to ParentViewModel.
        /// </summary>
        public event EventHandler<System.EventArgs<TableItemRefNodeTakeDownMainProperties>> NodeChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        public override void Cleanup()
        {
            // Removes the handler attached in the constructor so the node no longer calls
            // OnNodeChanged on this view model.
            NodeItem.NodeChanged -= OnNodeChanged;
        }

        /// <summary>
        /// Maps each node property to the view-model property that wraps it. Description has its
        /// own case here although this class does not declare it.
        /// </summary>
        private void OnNodeChanged(object sender, System.EventArgs<TableItemRefNodeTakeDownMainProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefNodeTakeDownMainProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case TableItemRefNodeTakeDownMainProperties.Type:
                    OnPropertyChanged(() => Type);
                    break;
                case TableItemRefNodeTakeDownMainProperties.Value:
                    OnPropertyChanged(() => Value);
                    break;
                case TableItemRefNodeTakeDownMainProperties.MinValue:
                    OnPropertyChanged(() => MinValue);
                    break;
                case TableItemRefNodeTakeDownMainProperties.MaxValue:
                    OnPropertyChanged(() => MaxValue);
                    break;
                case TableItemRefNodeTakeDownMainProperties.MinNeedles:
                    OnPropertyChanged(() => MinNeedles);
                    break;
                case TableItemRefNodeTakeDownMainProperties.MaxNeedles:
                    OnPropertyChanged(() => MaxNeedles);
                    break;
                case TableItemRefNodeTakeDownMainProperties.Impulse:
                    OnPropertyChanged(() => Impulse);
                    break;
                case TableItemRefNodeTakeDownMainProperties.TurnBack:
                    OnPropertyChanged(() => TurnBack);
                    break;
                case TableItemRefNodeTakeDownMainProperties.StopMotionControl:
                    OnPropertyChanged(() => StopMotionControl);
                    break;
                case TableItemRefNodeTakeDownMainProperties.BlockingControl:
                    OnPropertyChanged(() => BlockingControl);
                    break;
                case TableItemRefNodeTakeDownMainProperties.CombControl:
                    OnPropertyChanged(() => CombControl);
                    break;
            }
            // Fires for every argument, including values that have no case above and so raise no
            // property-changed notification.
            itemChangedUiWeakEvent.FireEvent(this, new System.EventArgs<TableItemRefNodeTakeDownMainProperties>(e.Argument));
        }
    }
}
