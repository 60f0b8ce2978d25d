/*
 * Wraps one cycle table item view model as a grid row, tied either to the item's main node or to
 * one of its region nodes. It exposes the properties the row binds to. Counter names, selectable
 * cycle behaviors and the allowed range bounds are computed from the wrapped item and from the
 * ranges and behavior options held by the parent table view model. Sorting, region additions and
 * removals, and the item list are delegated to that parent, so the parent must be set by a
 * constructor or SetParent before those paths run. Once InitItemViewModel subscribes, changes on
 * the item are re-raised as notifications for the dependent row properties.
 */
using System.Collections.Generic;
using System;
using System.Windows;
using System.Linq;
using System.Linq.Expressions;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// wrapper for ITableItemCycleViewModel
    /// </summary>
    public class TableItemCyclesWrapperViewModel : TableItemBaseWrapperViewModel<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefCycle,
            Components.ViewModelFactory.ITableItemCycleViewModel,
            Components.Data.PatternData.Tables.ITableItemRefNodeCycle,
        Components.ViewModelFactory.ITableItemNodeCycleViewModel>, IDragDropItem
    {
        /// <summary>
        /// Constructor for default initialisation.
        /// </summary>
        /// <param name="parentViewModel">the parent view model</param>
        /// <param name="itemViewModel">the cycle item view model</param>
        public TableItemCyclesWrapperViewModel(TableCycleControlViewModel parentViewModel, ITableItemCycleViewModel itemViewModel)
            : base(itemViewModel, WrapperType.MainItem)
        {
            // Main rows start at the item's main node, while the region constructor takes the node
            // it is given.
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }

        /// <summary>
        /// Constructor for region
        /// </summary>
        /// <param name="parentViewModel"></param>
        /// <param name="itemViewModel"></param>
        /// <param name="regionNode"></param>
        public TableItemCyclesWrapperViewModel(TableCycleControlViewModel parentViewModel,
            ITableItemCycleViewModel itemViewModel,
            ITableItemNodeCycleViewModel regionNode) : base(itemViewModel, WrapperType.RegionItem)
        {
            ParentViewModel = parentViewModel;
            // The row wraps the region node passed in rather than the item's main node, matching
            // the RegionItem wrapper type given to the base.
            CurrentNodeViewModel = regionNode;
        }

        /// <summary>
        /// Constructor to allow WPF designer to work properly.
        /// </summary>
        public TableItemCyclesWrapperViewModel() { }

      
        /// <summary>
        /// Gets a value indicating whether this node can be dragged.
        /// </summary>
        public bool CanDrag => IsMainItem;

        /// <summary>
        /// Gets a value indicating whether items can be dropped on this node.
        /// </summary>
        public bool CanDrop => IsMainItem;

        /// <summary>
        /// The stored name "#137" is shown as the translated comment-gauge text and "#140" as
        /// "=^=". The setter maps those shown forms back, so the item keeps the stored form while
        /// the grid displays the other one.
        /// </summary>
        public string CounterName
        {
            get
            {
                if (ItemViewModel.CounterName == "#137")
                {
                    return Translation["CreateSintral_String_CommentGauge"].ToString();
                }

                if (ItemViewModel.CounterName == "#140")
                {
                    return "=^=";
                }

                return ItemViewModel.CounterName;
            }
            set
            {
                // Comparing against the displayed form avoids an unchanged write-back; for
                // example, entering the translated text when the stored name is already "#137"
                // does nothing.
                if (CounterName != value)
                {
                    // The translation is looked up on every set, so any value equal to it is
                    // stored as "#137".
                    if (value == Translation["CreateSintral_String_CommentGauge"].ToString())
                    {
                        ItemViewModel.CounterName = "#137";
                        return;
                    }

                    if (value == "=^=")
                    {
                        ItemViewModel.CounterName = "#140";
                        return;
                    }

                    // Any other text is stored exactly as entered.
                    ItemViewModel.CounterName = value;
                }
            }
        }

        /// <summary>
        /// Builds the behavior choices for the item type by picking entries from the parent's
        /// behavior list; First throws if an expected behavior is missing from that list.
        /// </summary>
        public IEnumerable<ICycleBehaviorTypeItemViewModel> CycleBehaviorTypeItems
        {
            get
            {
                // A line element gets Duration first, then the five shared behaviors below, for
                // six entries in all.
                if (ItemViewModel.ItemType == Lanvemex.Components.Data.PatternData.Tables.TableItemCycleType.LineElement)
                {
                    yield return ParentViewModel.CycleBehaviorTypeViewModel.Items.First(itm => itm.Value == Data.PatternData.Tables.CycleBehaviorType.Duration);
                }

                if (ItemViewModel.ItemType == Lanvemex.Components.Data.PatternData.Tables.TableItemCycleType.Comment)
                {
                    // A comment item yields a single null entry and nothing else, since neither of
                    // the other branches matches it.
                    yield return null;
                }

                // Point elements get only the five shared behaviors, and any other item type
                // yields an empty sequence.
                if (ItemViewModel.ItemType == Lanvemex.Components.Data.PatternData.Tables.TableItemCycleType.LineElement ||
                    ItemViewModel.ItemType == Lanvemex.Components.Data.PatternData.Tables.TableItemCycleType.PointElement)
                {
                    yield return ParentViewModel.CycleBehaviorTypeViewModel.Items.First(itm => itm.Value == Data.PatternData.Tables.CycleBehaviorType.FixedCounter);
                    yield return ParentViewModel.CycleBehaviorTypeViewModel.Items.First(itm => itm.Value == Data.PatternData.Tables.CycleBehaviorType.HoldFlow);
                    yield return ParentViewModel.CycleBehaviorTypeViewModel.Items.First(itm => itm.Value == Data.PatternData.Tables.CycleBehaviorType.MasterCycle);
                    yield return ParentViewModel.CycleBehaviorTypeViewModel.Items.First(itm => itm.Value == Data.PatternData.Tables.CycleBehaviorType.VariableCounter);
                    yield return ParentViewModel.CycleBehaviorTypeViewModel.Items.First(itm => itm.Value == Data.PatternData.Tables.CycleBehaviorType.VariableStep);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the row is in global edit status.
        /// </summary>
        public override bool IsInGlobalStatus
        {
            get => base.IsInGlobalStatus;

            set
            {
                // The guard keeps the parent from being notified when the value is set to what it
                // already is.
                if (IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;

                    // The parent is told only after the base value has changed, so it sees this
                    // row's new status.
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }

        /// <summary>
        /// The upper bounds come directly from the parent's value ranges; only the lower bounds
        /// depend on the cycle behavior.
        /// </summary>
        public int MaxRangeMaximum => ParentViewModel.ValueRanges.Table_Cycle_Max_MaxValue;
        public int MaxRangeMinimum
        {
            get
            {
                // HoldFlow, MasterCycle, VariableCounter and VariableStep allow zero. FixedCounter
                // and every other behavior, including Duration here, use the configured
                // maximum-column minimum.
                switch (ItemViewModel.CycleBehavior)
                {
                    case Data.PatternData.Tables.CycleBehaviorType.HoldFlow:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.MasterCycle:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.VariableCounter:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.VariableStep:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.FixedCounter:
                        return ParentViewModel.ValueRanges.Table_Cycle_Max_MinValue;
                    default:
                        return ParentViewModel.ValueRanges.Table_Cycle_Max_MinValue;
                }
            }
        }

        public int MinRangeMaximum => ParentViewModel.ValueRanges.Table_Cycle_Max_MaxValue;
        public int MinRangeMinimum
        {
            get
            {
                // This works like MaxRangeMinimum, except that Duration also allows zero here and
                // the fallback is the configured minimum for the minimum column.
                switch (ItemViewModel.CycleBehavior)
                {
                    case Data.PatternData.Tables.CycleBehaviorType.Duration:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.HoldFlow:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.MasterCycle:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.VariableCounter:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.VariableStep:
                        return 0;
                    case Data.PatternData.Tables.CycleBehaviorType.FixedCounter:
                        return ParentViewModel.ValueRanges.Table_Cycle_Min_MinValue;
                    default:
                        return ParentViewModel.ValueRanges.Table_Cycle_Min_MinValue;
                }
            }
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        public TableCycleControlViewModel ParentViewModel { get; private set; }

        /// <summary>
        /// Determines whether [can drop item] [the specified drag drop item].
        /// </summary>
        /// <param name="dragDropItem">The drag drop item.</param>
        /// <returns>
        /// <c>true</c> if this item can be dropped on [the specified drag drop item]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanDropItem(IDragDropItem dragDropItem)
        {
            // Every item is accepted, since CanDrop on the target already limits drops to main
            // rows.
            return true;
        }

        /// <summary>
        /// Sets the parent.
        /// </summary>
        /// <param name="tableCycleControlViewModel">The table cycle control view model.</param>
        public void SetParent(TableCycleControlViewModel tableCycleControlViewModel)
        {
            // Points the wrapper at the given parent and resets it to the item's main node, so a
            // region wrapper passed through here ends up on the main node.
            ParentViewModel = tableCycleControlViewModel;
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }

        internal override void InitItemViewModel()
        {
            base.InitItemViewModel();
            // The handler is subscribed after the base initialisation, so item changes reach
            // OnItemChanged from this point on.
            ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<
            Data.PatternData.Tables.ITableItemRefCycle,
            ITableItemCycleViewModel,
            Data.PatternData.Tables.ITableItemRefNodeCycle,
            ITableItemNodeCycleViewModel>> GetInternalItems()
        {
            // Sorting and reordering in the base class work over the parent's full list of rows,
            // not only this item's rows.
            return ParentViewModel.InternalItems;
        }

        protected override int GetMaxSortIndex()
        {
            return ParentViewModel.GetMaxSortIndex();
        }

        /// <summary>
        /// Called when [add region items].
        /// </summary>
        /// <param name="newItems">The new items.</param>
        protected override void OnAddRegionItems(IList<ITableItemNodeCycleViewModel> newItems)
        {
            // The node list is copied with ToList before it is handed to the parent.
            ParentViewModel.OnAddRegionItems(this, newItems.ToList());
        }

        /// <summary>
        /// Called when [remove region items].
        /// </summary>
        /// <param name="oldItems">The old items.</param>
        protected override void OnRemoveRegionItems(IList<ITableItemNodeCycleViewModel> oldItems)
        {
            // As with additions, the parent receives a copied list together with this wrapper as
            // the owning row.
            ParentViewModel.OnRemoveRegionItems(this, oldItems.ToList());
        }

        /// <summary>
        /// Called when [reorder items].
        /// </summary>
        /// <param name="newSortIndex"></param>
        protected override void ReorderItems(int newSortIndex)
        {
            // The parent performs the move, because it holds the whole table that the new sort
            // index refers to.
            ParentViewModel.ReorderItems(this, newSortIndex);
        }

        /// <summary>
        /// Called when [item changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs{TableItemRefCycleProperties}"/> instance containing the event data.</param>
        private void OnItemChanged(object sender, EventArgs<Data.PatternData.Tables.TableItemRefCycleProperties> e)
        {

            // A behavior change alters both lower bounds and the choice list, so all three are
            // refreshed; properties not listed here raise no notification from this handler.
            switch (e.Argument)
            {
                case Data.PatternData.Tables.TableItemRefCycleProperties.ItemColor: OnPropertyChanged(() => ItemColor); break;
                case Data.PatternData.Tables.TableItemRefCycleProperties.CycleBehavior:
                    OnPropertyChanged(() => MaxRangeMinimum);
                    OnPropertyChanged(() => MinRangeMinimum);
                    OnPropertyChanged(() => CycleBehaviorTypeItems);
                    break;
                case Data.PatternData.Tables.TableItemRefCycleProperties.CounterName:
                    OnPropertyChanged(() => CounterName);
                    break;
                case Data.PatternData.Tables.TableItemRefCycleProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;
            }
        }
    }
}
