/*
 * A grid row for a racking correction item, built either for the item's main node or for one of
 * its region nodes. The wrapper hands list-wide work to its parent control view model: it gets the
 * row list, the highest sort index, region additions and removals, reordering and global-status
 * changes from the parent. In return it turns the item's ItemChanged events into property
 * notifications for the color and sort index cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Wraps one racking correction item view model as a grid row: either the item's main row or
    /// one of its region sub-rows. Only main rows can be dragged or dropped.
    /// </summary>
    public class TableItemRackingCorrectionsWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefRackingCorrection, ITableItemRackingCorrectionViewModel, ITableItemRefNodeRackingCorrection, ITableItemNodeRackingCorrectionViewModel>, IDragDropItem
    {
        /// <summary>
        /// A main row always starts on the item's main node.
        /// </summary>
        public TableItemRackingCorrectionsWrapperViewModel(TableRackingCorrectionControlViewModel parentViewModel, ITableItemRackingCorrectionViewModel itemViewModel)
            : base(itemViewModel, WrapperType.MainItem)
        {
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }

        /// <summary>
        /// A region row shows the given region node instead of the main node.
        /// </summary>
        public TableItemRackingCorrectionsWrapperViewModel(TableRackingCorrectionControlViewModel parentViewModel, ITableItemRackingCorrectionViewModel itemViewModel, ITableItemNodeRackingCorrectionViewModel regionNode)
            : base(itemViewModel, WrapperType.RegionItem)
        {
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = regionNode;
        }

        /// <summary>
        /// Region rows report false for both drag and drop, so only main rows take part in drag and
        /// drop.
        /// </summary>
        public bool CanDrag => IsMainItem;

        public bool CanDrop => IsMainItem;

        public override bool IsInGlobalStatus
        {
            get { return base.IsInGlobalStatus; }
            set
            {
                // The guard keeps the parent from being called again when the value is set to what
                // it already is.
                if (IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;
                    // The parent is called after the base property has the new value, so the
                    // parent reads the updated status from this row.
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }

        public TableRackingCorrectionControlViewModel ParentViewModel { get; private set; }

        /// <summary>
        /// The direction choices of the grid's direction columns.
        /// </summary>
        public IEnumerable<IDirectionTypeItemViewModel> DirectionTypeItems => ViewModel.Factory.GetDirectionTypeViewModel().Items;

        /// <summary>
        /// This accepts any dragged item; dropping is limited only through CanDrop on the target
        /// row.
        /// </summary>
        public bool CanDropItem(IDragDropItem dragDropItem) => true;

        /// <summary>
        /// This also points the row back at the main node, so a region row that is given a new
        /// parent then shows the main node.
        /// </summary>
        public void SetParent(TableRackingCorrectionControlViewModel tableRackingCorrectionControlViewModel)
        {
            ParentViewModel = tableRackingCorrectionControlViewModel;
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }

        internal override void InitItemViewModel()
        {
            base.InitItemViewModel();

            // The subscription is made after the base initialization has finished.
            ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefRackingCorrection, ITableItemRackingCorrectionViewModel, ITableItemRefNodeRackingCorrection, ITableItemNodeRackingCorrectionViewModel>> GetInternalItems()
        {
            // The row list belongs to the parent; this row neither keeps nor changes its own copy.
            return ParentViewModel.InternalItems;
        }

        protected override int GetMaxSortIndex()
        {
            return ParentViewModel.GetMaxSortIndex();
        }

        protected override void OnAddRegionItems(IList<ITableItemNodeRackingCorrectionViewModel> newItems)
        {
            // ToList hands the parent a separate list, so later changes to the caller's list do
            // not reach it.
            ParentViewModel.OnAddRegionItems(this, newItems.ToList());
        }

        protected override void OnRemoveRegionItems(IList<ITableItemNodeRackingCorrectionViewModel> oldItems)
        {
            ParentViewModel.OnRemoveRegionItems(this, oldItems.ToList());
        }

        protected override void ReorderItems(int newSortIndex)
        {
            ParentViewModel.ReorderItems(this, newSortIndex);
        }

        /// <summary>
        /// Only the color and the sort index are passed on to the grid; any other item property
        /// raises no notification here.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs<TableItemRefRackingCorrectionProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefRackingCorrectionProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;

                case TableItemRefRackingCorrectionProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;
            }
        }
    }
}
