/*
 * Wraps a Sintral function-call row item view model for a table owned by
 * TableRowSintralFunctionCallControlViewModel and lets the row take part in drag and drop. Colour
 * and sort index live on the wrapped item: the setters write through only on a real change, and
 * the matching notifications come back through OnItemChanged. The maximum sort index,
 * global-status changes and the sibling row list are taken from the parent, which must be set by
 * the constructor or SetParent before those members are used. InitItemViewModel has to run before
 * item changes reach the binding.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemRowSintralFunctionCallWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefRowSintralFunctionCall, ITableItemRowSintralFunctionCallViewModel>, IDragDropItem
    {
        #region Constructors

        public TableItemRowSintralFunctionCallWrapperViewModel(TableRowSintralFunctionCallControlViewModel parentViewModel, ITableItemRowSintralFunctionCallViewModel itemViewModel)
            : base(itemViewModel)
        {
            ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// Sets no parent; SetParent must be called before any parent-dependent member is used.
        /// </summary>
        public TableItemRowSintralFunctionCallWrapperViewModel()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every row can be dragged, with no check of its state.
        /// </summary>
        public bool CanDrag
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Every row can also act as a drop target.
        /// </summary>
        public bool CanDrop
        {
            get
            {
                return true;
            }
        }

        public IEnumerable<ISintralExecutionDefinitionTypeItemViewModel> ExecutionDefinitionItems
        {
            get
            {
                // Lists all execution definition types from the factory unfiltered, unlike the
                // range-mark wrapper, which removes the Unknown position.
                return ViewModel.Factory.GetSintralExecutionDefinitionTypeViewModel().Items;
            }
        }

        protected override int GetMaxSortIndex()
        {
            // The limit comes from the parent, which sees all rows.
            return ParentViewModel.GetMaxSortIndex();
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the item is in global status.
        /// </summary>
        public override bool IsInGlobalStatus
        {
            get
            {
                return base.IsInGlobalStatus;
            }

            set
            {
                // Compares first, so setting the same value does not notify the parent again.
                if (IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the item.
        /// </summary>
        public override DataColor ItemColor
        {
            get
            {
                return ItemViewModel.ItemColor;
            }

            set
            {
                // Writes only a changed colour; the binding is updated when the item reports
                // ItemColor through OnItemChanged.
                if (ItemColor != value)
                {
                    ItemViewModel.ItemColor = value;
                }
            }
        }

        public TableRowSintralFunctionCallControlViewModel ParentViewModel { get; private set; }

        public override ushort SortIndex
        {
            get
            {
                // The sort index is kept on the item, not in the wrapper, so a reorder changes the
                // item itself and is reported back as a SortIndex notification.
                return ItemViewModel.SortIndex;
            }

            set
            {
                if (SortIndex != value)
                {
                    ItemViewModel.SortIndex = value;
                }
            }
        }
        #endregion

        #region Operations

        public bool CanDropItem(IDragDropItem dragDropItem)
        {
            // Accepts any dragged item, whatever its type.
            return true;
        }

        public void SetParent(TableRowSintralFunctionCallControlViewModel tableRowSintralFunctionCallControlViewModel)
        {
            ParentViewModel = tableRowSintralFunctionCallControlViewModel;
        }

        internal override void InitItemViewModel()
        {
            // Lets OnItemChanged forward the item's colour and sort-index changes to the binding.
            ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefRowSintralFunctionCall, ITableItemRowSintralFunctionCallViewModel>> GetInternalItems()
        {
            // Sibling rows are the parent's InternalItems.
            return ParentViewModel.InternalItems;
        }
        #endregion

        #region Event Handling

        private void OnItemChanged(object sender, EventArgs<TableItemRefRowSintralFunctionCallProperties> e)
        {
            TableItemRefRowSintralFunctionCallProperties propertyName = e.Argument;
            // Only ItemColor and SortIndex are forwarded; other reported properties raise nothing.
            switch (propertyName)
            {
                case TableItemRefRowSintralFunctionCallProperties.ItemColor:
                    OnPropertyChanged(()=>ItemColor);
                    break;
                case TableItemRefRowSintralFunctionCallProperties.SortIndex:
                    OnPropertyChanged(()=>SortIndex);
                    break;
            }
        }
        #endregion

        
    }
}
