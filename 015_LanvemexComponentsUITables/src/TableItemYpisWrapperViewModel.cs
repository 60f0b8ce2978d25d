/*
 * Wraps one table item view model as a grid row, either as the item's main row or as a region row
 * tied to one of its nodes. The base class's list operations (internal items, highest sort index,
 * adding or removing region items, reordering) are forwarded to the parent
 * TableYpiControlViewModel, so a parent must be set through a constructor or SetParent before they
 * run. After InitItemViewModel, changes to the underlying item are raised again as property
 * changes on this wrapper for the grid bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemYpisWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefYpi, ITableItemYpiViewModel, ITableItemRefNodeYpi, ITableItemNodeYpiViewModel>, IDragDropItem
    {
        /// <summary>
        /// A main row starts on the item's main node.
        /// </summary>
        public TableItemYpisWrapperViewModel( TableYpiControlViewModel parentViewModel, ITableItemYpiViewModel itemViewModel )
            : base( itemViewModel, WrapperType.MainItem )
        {
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }

        /// <summary>
        /// A region row shows the given regionNode instead of the main node.
        /// </summary>
        public TableItemYpisWrapperViewModel( TableYpiControlViewModel parentViewModel, ITableItemYpiViewModel itemViewModel, ITableItemNodeYpiViewModel regionNode )
            : base( itemViewModel, WrapperType.RegionItem )
        {
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = regionNode;
        }

        /// <summary>
        /// Leaves ParentViewModel and CurrentNodeViewModel unset; SetParent fills both in later.
        /// </summary>
        public TableItemYpisWrapperViewModel()
        {
        }

        /// <summary>
        /// Only main rows take part in drag and drop; region rows can neither be dragged nor accept
        /// a drop.
        /// </summary>
        public bool CanDrag
        {
            get { return IsMainItem; }
        }

        public bool CanDrop
        {
            get { return IsMainItem; }
        }

        public override bool IsInGlobalStatus
        {
            get { return base.IsInGlobalStatus; }
            set
            {
                // The parent is told only on a real change, so assigning the same value again does
                // not call SetItemToGlobalStatus a second time.
                if ( IsInGlobalStatus != value )
                {
                    // The base value is stored first so the parent already reads the new status
                    // when it is called.
                    base.IsInGlobalStatus = value;
                    ParentViewModel.SetItemToGlobalStatus( this );
                }
            }
        }

        public TableYpiControlViewModel ParentViewModel { get; private set; }

        public bool IsEditable
        {
            get
            {
                return ItemViewModel.ItemType == TableItemYpiType.Rule;
            }
        }

        public bool IsIndexEditable
        {
            // True for every non-Rule item, and for a Rule only when it is used in a Sintral
            // function; a Rule that is not used gives false.
            get { return !IsEditable || ItemViewModel.IsUsedInSintralFunction; }
        }

        public bool CanDropItem( IDragDropItem dragDropItem )
        {
            // Accepts any dragged item; the limit on drops comes from CanDrop instead.
            return true;
        }

        public void SetParent( TableYpiControlViewModel tableYpiControlViewModel )
        {
            ParentViewModel = tableYpiControlViewModel;
            // A re-parented wrapper always goes back to the main node, whatever node it showed
            // before.
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }

        internal override void InitItemViewModel()
        {
            base.InitItemViewModel();

            // From here on, item changes reach OnItemChanged.
            ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefYpi, ITableItemYpiViewModel, ITableItemRefNodeYpi, ITableItemNodeYpiViewModel>> GetInternalItems()
        {
            return ParentViewModel.InternalItems;
        }

        protected override int GetMaxSortIndex()
        {
            return ParentViewModel.GetMaxSortIndex();
        }

        protected override void OnAddRegionItems( IList<ITableItemNodeYpiViewModel> newItems )
        {
            // ToList hands the parent a new list rather than the caller's IList.
            ParentViewModel.OnAddRegionItems( this, newItems.ToList() );
        }

        protected override void OnRemoveRegionItems( IList<ITableItemNodeYpiViewModel> oldItems )
        {
            ParentViewModel.OnRemoveRegionItems( this, oldItems.ToList() );
        }

        protected override void ReorderItems( int newSortIndex )
        {
            ParentViewModel.ReorderItems( this, newSortIndex );
        }

        /// <summary>
        /// Changes to IsUsedInSintralFunction are raised as IsIndexEditable, because that property
        /// is computed from it; properties not listed here are ignored.
        /// </summary>
        private void OnItemChanged( object sender, EventArgs<TableItemRefYpiProperties> e )
        {
            switch ( e.Argument )
            {
                case TableItemRefYpiProperties.ItemColor:
                    OnPropertyChanged( () => ItemColor );
                    break;

                case TableItemRefYpiProperties.IsUsedInSintralFunction:
                    OnPropertyChanged( () => IsIndexEditable );
                    break;

                case TableItemRefYpiProperties.SortIndex:
                    OnPropertyChanged( () => SortIndex );
                    break;
            }
        }
    }
}
