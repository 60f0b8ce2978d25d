/*
 * Wraps a reclaiming table item view model as one grid row, either the item's main row or a row
 * for one of its region nodes. Hooks the base class needs (the item list, the maximum sort index,
 * region additions and removals, reordering) are all forwarded to the parent table view model.
 * That parent must be set before any of these hooks or the global status setters run. Status
 * setters update the base value first and then report the row to the parent. Item colour changes
 * from the wrapped item are raised again as this row's ItemColor change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using System.Windows.Input;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemReclaimingsWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefReclaiming, ITableItemReclaimingViewModel, ITableItemRefNodeReclaiming, ITableItemNodeReclaimingViewModel>, IDragDropItem
    {
        /// <summary>
        /// Main-row constructor: the current node is the item's own main node.
        /// </summary>
        public TableItemReclaimingsWrapperViewModel(TableReclaimingControlViewModel parentViewModel, ITableItemReclaimingViewModel itemViewModel) : base(itemViewModel, WrapperType.MainItem)
        {
            this.ParentViewModel = parentViewModel;
            this.CurrentNodeViewModel = this.ItemViewModel.MainNodeViewModel;


        }

        /// <summary>
        /// Region-row constructor: the current node is the given region node, not the item's main
        /// node.
        /// </summary>
        public TableItemReclaimingsWrapperViewModel(TableReclaimingControlViewModel parentViewModel, ITableItemReclaimingViewModel itemViewModel, ITableItemNodeReclaimingViewModel regionNode) : base(itemViewModel, WrapperType.RegionItem)
        {
            this.ParentViewModel = parentViewModel;
            this.CurrentNodeViewModel = regionNode;
        }

        /// <summary>
        /// This constructor leaves ParentViewModel null. SetParent must be called before any status
        /// setter or forwarding hook runs, since each of them dereferences the parent.
        /// </summary>
        public TableItemReclaimingsWrapperViewModel() : base()
        {
        }

        public override bool IsInGlobalStatusFront
        {
            get
            {
                return base.IsInGlobalStatusFront;
            }
            set
            {
                // The equality check means assigning the current value does not notify the parent
                // a second time.
                if (this.IsInGlobalStatusFront != value)
                {
                    base.IsInGlobalStatusFront = value;
                    // Without Ctrl held, front and rear are exclusive. For example, if rear is
                    // true and front is set to true, rear is cleared and the parent is told once.
                    // Writing through base skips the rear override, so the parent gets no extra
                    // call. With Ctrl held, both flags can stay set.
                    if (Keyboard.Modifiers != ModifierKeys.Control)
                    {
                        base.IsInGlobalStatusRear = false;
                    }
                    this.ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }
        public override bool IsInGlobalStatusRear
        {
            get
            {
                return base.IsInGlobalStatusRear;
            }
            set
            {
                if (this.IsInGlobalStatusRear != value)
                {
                    base.IsInGlobalStatusRear = value;
                    // Mirror of the front setter: without Ctrl held, setting rear clears front
                    // through base, so the parent is notified only once.
                    if (Keyboard.Modifiers != ModifierKeys.Control)
                    {
                        base.IsInGlobalStatusFront = false;
                    }
                    this.ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }
        public bool CanDrag
        {
            get
            {
                // Only main rows of type Direct or Index take part in drag reordering. Region
                // rows and other types cannot be dragged.
                return this.IsMainItem && (this.ItemViewModel.ItemType == TableItemReclaimingType.Direct || this.ItemViewModel.ItemType == TableItemReclaimingType.Index);
            }
        }
        public bool CanDrop
        {
            get
            {
                // Drop targets use the same rule as CanDrag, so such a row can only land on
                // another such main row.
                return this.IsMainItem && (this.ItemViewModel.ItemType == TableItemReclaimingType.Direct || this.ItemViewModel.ItemType == TableItemReclaimingType.Index);
            }
        }

        public override bool IsInGlobalStatus
        {
            get
            {
                return base.IsInGlobalStatus;
            }
            set
            {
                if (this.IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;
                    this.ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }

        public TableReclaimingControlViewModel ParentViewModel { get; private set; }

        /// <summary>
        /// Accepts any dragged item. Which rows can receive a drop is limited only by CanDrop.
        /// </summary>
        public bool CanDropItem(IDragDropItem dragDropItem)
        {
            return true;
        }

        /// <summary>
        /// Besides attaching the parent, this resets the current node to the item's main node, even
        /// if the wrapper was built for a region node.
        /// </summary>
        public void SetParent(TableReclaimingControlViewModel tableReclaimingControlViewModel)
        {
            this.ParentViewModel = tableReclaimingControlViewModel;
            this.CurrentNodeViewModel = this.ItemViewModel.MainNodeViewModel;

        }

        internal override void InitItemViewModel()
        {
            base.InitItemViewModel();
            // Subscribing here lets OnItemChanged forward colour changes for as long as the
            // wrapped item raises ItemChanged.
            this.ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefReclaiming, ITableItemReclaimingViewModel, ITableItemRefNodeReclaiming, ITableItemNodeReclaimingViewModel>> GetInternalItems()
        {
            return this.ParentViewModel.InternalItems;
        }

        protected override int GetMaxSortIndex()
        {
            return this.ParentViewModel.GetMaxSortIndex();
        }

        protected override void OnAddRegionItems(IList<ITableItemNodeReclaimingViewModel> newItems)
        {
            // ToList hands the parent a new list rather than the collection passed in.
            this.ParentViewModel.OnAddRegionItems(this, newItems.ToList());
        }
        protected override void OnRemoveRegionItems(IList<ITableItemNodeReclaimingViewModel> oldItems)
        {
            this.ParentViewModel.OnRemoveRegionItems(this, oldItems.ToList());
        }
        protected override void ReorderItems(int newSortIndex)
        {
            this.ParentViewModel.ReorderItems(this, newSortIndex);
        }

        #region Event Handling
        /// <summary>
        /// Only the ItemColor property is forwarded; every other changed property is ignored here.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs<TableItemRefReclaimingProperties> e)
        {
            TableItemRefReclaimingProperties changedProperties = e.Argument;


            if (changedProperties == TableItemRefReclaimingProperties.ItemColor)
            {
                base.OnPropertyChanged(() => this.ItemColor);    
            }
        }
        #endregion
    }
}
