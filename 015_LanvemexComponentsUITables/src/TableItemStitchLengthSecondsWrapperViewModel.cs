/*
 * Wraps one stitch-length-second table item as a grid row: either the item's main row, showing its
 * main node, or a region row, showing a given node. The flags and NpsIndex decide from the item's
 * type, NpsIndex and IsUsedInSintralFunction whether the row can be dragged, dropped on or edited.
 * Row-list work (all rows, highest sort index, region add/remove, reordering) and global-status
 * changes go to the parent control view model. Once InitItemViewModel has run, item change events
 * become property notifications on this wrapper.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Keyboard = System.Windows.Input.Keyboard;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemStitchLengthSecondsWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefStitchLengthSecond, ITableItemStitchLengthSecondViewModel, ITableItemRefNodeStitchLengthSecond, ITableItemNodeStitchLengthSecondViewModel>, IDragDropItem
    {
        /// <summary>
        /// Main-row constructor: the row shows the item's own main node.
        /// </summary>
        public TableItemStitchLengthSecondsWrapperViewModel(TableStitchLengthSecondControlViewModel parentViewModel, ITableItemStitchLengthSecondViewModel itemViewModel) : base(itemViewModel, WrapperType.MainItem)
        {
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }

        /// <summary>
        /// Region-row constructor: the row shows regionNode instead of the main node.
        /// </summary>
        public TableItemStitchLengthSecondsWrapperViewModel(TableStitchLengthSecondControlViewModel parentViewModel, ITableItemStitchLengthSecondViewModel itemViewModel, ITableItemNodeStitchLengthSecondViewModel regionNode) : base(itemViewModel, WrapperType.RegionItem)
        {
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = regionNode;
        }

        /// <summary>
        /// Leaves ParentViewModel and CurrentNodeViewModel unset, so SetParent has to run before
        /// any global-status setter, row-list override or region callback, because these all
        /// dereference ParentViewModel.
        /// </summary>
        public TableItemStitchLengthSecondsWrapperViewModel()
        {

        }

        /// <summary>
        /// gets/sets the parentviewmodel of the wrapper
        /// </summary>
        public TableStitchLengthSecondControlViewModel ParentViewModel { get; private set; }

        /// <summary>
        /// can dragitem
        /// </summary>
        public bool CanDrag
        {
            // Only main rows of type Direct or Index can be dragged, and only if their index is not
            // 0; a null index counts as not 0.
            get
            {
                if (IsMainItem)
                {
                    if (ItemViewModel.ItemType == TableItemStitchLengthSecondType.Direct || ItemViewModel.ItemType == TableItemStitchLengthSecondType.Index)
                    {
                        return ItemViewModel.NpsIndex != 0;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// can dropitem
        /// </summary>
        public bool CanDrop
        {
            // Uses exactly the same test as CanDrag, so every draggable row is also a drop target;
            // CanDropItem adds no further filter.
            get
            {
                if (IsMainItem)
                {
                    if (ItemViewModel.ItemType == TableItemStitchLengthSecondType.Direct || ItemViewModel.ItemType == TableItemStitchLengthSecondType.Index)
                    {
                        return ItemViewModel.NpsIndex != 0;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// can edit nps index
        /// </summary>
        public bool CanEditNpsIndex
        {
            get
            {
                // Examples: index null and unused gives true; index 0 gives false; index 5 but
                // used in a Sintral function gives false.
                if (ItemViewModel.NpsIndex != null)
                {
                    return !ItemViewModel.IsUsedInSintralFunction && ItemViewModel.NpsIndex != 0;
                }
                return !ItemViewModel.IsUsedInSintralFunction;
            }
        }

        /// <summary>
        /// can edit value
        /// </summary>
        public bool CanEditValue
        {
            get
            {
                // Only an index of exactly 0 locks the value; null and any nonzero index allow
                // editing.
                return ItemViewModel.NpsIndex != 0;
            }
        }
        public override bool IsInGlobalStatus
        {
            get => base.IsInGlobalStatus;
            set
            {
                // The parent is told only on a real change, so setting the same value again does
                // not notify it twice.
                if (IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;

                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }
        public override bool IsInGlobalStatusFront
        {
            get => base.IsInGlobalStatusFront;
            set
            {
                if (IsInGlobalStatusFront != value)
                {
                    base.IsInGlobalStatusFront = value;

                    // Writing through base skips this class's Rear override, so the opposite flag
                    // is cleared without a second parent call; with Control held, front and rear
                    // can both stay set.
                    if (Keyboard.Modifiers != ModifierKeys.Control)
                    {
                        // reset from ohter as well
                        // otherwise both can be control+rightclick -> set
                        base.IsInGlobalStatusRear = false;
                    }
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }
        public override bool IsInGlobalStatusRear
        {
            get => base.IsInGlobalStatusRear;
            set
            {
                if (IsInGlobalStatusRear != value)
                {
                    base.IsInGlobalStatusRear = value;

                    // Same as the Front setter, mirrored: without Control, Rear clears Front
                    // through the base setter.
                    if (Keyboard.Modifiers != ModifierKeys.Control)
                    {
                        // reset from ohter as well
                        // otherwise both can be control+rightclick -> set
                        base.IsInGlobalStatusFront = false;
                    }
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }

        public ushort? NpsIndex
        {
            get
            {
                // An index of 0 is shown as null, so the grid cell shows as empty and matches
                // CanEditNpsIndex and CanEditValue.
                if (ItemViewModel.NpsIndex == 0)
                {
                    return null;
                }
                return ItemViewModel.NpsIndex;
            }
            set
            {
                // The check uses the mapped getter. Stored 0 and value null: nothing is written.
                // Stored 0 and value 0: the getter gives null, so 0 is written again. Stored 7 and
                // value null: null is written.
                if (NpsIndex != value)
                {
                    ItemViewModel.NpsIndex = value;
                }
            }
        }

        /// <summary>
        /// gets the nps index brush
        /// </summary>
        public Brush NpsBrush
        {
            get
            {
                // The graphic is loaded again on every read; nothing is cached here.
                return Lanvemex.ImageLibrary.LoadVectorGraphic("NeedleActionTuck", false);
            }
        }

        /// <summary>
        /// can dropitem
        /// </summary>
        /// <param name="dragDropItem">the dragdrop item</param>
        /// <returns>can drop item</returns>
        public bool CanDropItem(IDragDropItem dragDropItem)
        {
            // Accepts any source item; which rows take drops is decided only by CanDrop.
            return true;
        }

        /// <summary>
        /// sets the parent
        /// </summary>
        /// <param name="tableStitchLengthSecondControlViewModel">the table stich length second control view model</param>
        public void SetParent(TableStitchLengthSecondControlViewModel tableStitchLengthSecondControlViewModel)
        {
            ParentViewModel = tableStitchLengthSecondControlViewModel;            
            // Always points the row at the main node, even for a wrapper that was built for a
            // region node.
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }

        /// <summary>
        /// inits the itemviewmodel
        /// </summary>
        internal override void InitItemViewModel()
        {
            base.InitItemViewModel();
            // Without this subscription, changes to the item's colour, index, sort index or
            // Sintral use would not refresh the bound cells.
            ItemViewModel.ItemChanged += OnItemChanged;
        }
      
        /// <summary>
        /// gets the internal items
        /// </summary>
        /// <returns>the internal items</returns>
        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefStitchLengthSecond, ITableItemStitchLengthSecondViewModel, ITableItemRefNodeStitchLengthSecond, ITableItemNodeStitchLengthSecondViewModel>> GetInternalItems()
        {
            // The full row list is kept by the parent and shared by all wrappers, not by this row.
            return ParentViewModel.InternalItems;
        }

        /// <summary>
        /// gets the max sort index
        /// </summary>
        /// <returns>the max sort index</returns>
        protected override int GetMaxSortIndex()
        {
            return ParentViewModel.GetMaxSortIndex();
        }

        protected override void OnAddRegionItems(IList<ITableItemNodeStitchLengthSecondViewModel> newItems)
        {
            // Passes a new list built from newItems, so the parent gets its own list rather than
            // the caller's collection.
            ParentViewModel.OnAddRegionItems(this, newItems.ToList());
        }

        protected override void OnRemoveRegionItems(IList<ITableItemNodeStitchLengthSecondViewModel> oldItems)
        {
            ParentViewModel.OnRemoveRegionItems(this, oldItems.ToList());
        }
        
        protected override void ReorderItems(int newSortIndex)
        {
            // The parent moves this row to newSortIndex among its shared rows.
            ParentViewModel.ReorderItems(this, newSortIndex);
        }

        private void OnItemChanged(object sender, EventArgs<TableItemRefStitchLengthSecondProperties> e)
        {
            // Changes to any other property raise no notification here.
            switch (e.Argument)
            {
                case TableItemRefStitchLengthSecondProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;

                // CanEditNpsIndex changes if IsUsedInSintralFunction is changed
                case TableItemRefStitchLengthSecondProperties.IsUsedInSintralFunction:
                    OnPropertyChanged(() => CanEditNpsIndex);
                    break;

                case TableItemRefStitchLengthSecondProperties.NpsIndex:
                    OnPropertyChanged(() => NpsIndex);
                    break;
                
                case TableItemRefStitchLengthSecondProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;
            }
        }
    }
}
