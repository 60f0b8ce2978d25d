/*
 * Wraps a row-range-mark item view model so it can be shown as a row in a table owned by a
 * TableRowRangeMarkControlViewModel. Colour and description are read from and written to the
 * wrapped item, while the maximum sort index, the sibling row list and global-status changes go
 * through the parent. The parent must therefore be set, by the constructor or by SetParent, before
 * those members are used. InitItemViewModel hooks the item's ItemChanged event so that description
 * and colour changes raise notifications on this wrapper. Rows whose item is not a sub item count
 * as group rows and show no description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemRowRangeMarkWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefRowRangeMark, ITableItemRowRangeMarkViewModel>
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TableItemRowRangeMarkWrapperViewModel" /> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="itemViewModel">The item view model.</param>
        public TableItemRowRangeMarkWrapperViewModel(TableRowRangeMarkControlViewModel parentViewModel, ITableItemRowRangeMarkViewModel itemViewModel) : base(itemViewModel)
        {
            ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// Sets no parent; SetParent has to supply one before IsInGlobalStatus, GetMaxSortIndex or
        /// GetInternalItems is used.
        /// </summary>
        public TableItemRowRangeMarkWrapperViewModel()
        {
        }

        #endregion

        #region Properties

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
                // Only a real change is stored and reported, so assigning the current value again
                // does not call SetItemToGlobalStatus a second time.
                if (IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                // Group rows show an empty description in the binding, though the setter below
                // still writes any value through to the item.
                if (IsGroupItem)
                {
                    return string.Empty;
                }

                return ItemViewModel.Description;
            }

            set
            {
                ItemViewModel.Description = value;
            }
        }

        public bool IsGroupItem
        {
            get
            {
                // A row is a group row exactly when its item is not a sub item, so the two states
                // can never both hold or both be absent.
                return !ItemViewModel.IsSubItem;
            }
        }

        public bool CanEditEmptyItem
        {
            get
            {
                // Only group rows qualify, and then only when the item type is Empty or the parent
                // is the template editor; sub items are never editable by this rule.
                return IsGroupItem && (ItemViewModel.ItemType == TableItemRowRangeMarkType.Empty || ParentViewModel.IsTemplateEditor);
            }
        }

        protected override int GetMaxSortIndex()
        {
            // The limit comes from the parent, which knows every row, rather than from this single
            // item.
            return ParentViewModel.GetMaxSortIndex();
        }

        public override DataColor ItemColor
        {
            get
            {
                return ItemViewModel.ItemColor;
            }

            set
            {
                // Skips the write when the colour is unchanged; the notification is not raised
                // here but by OnItemChanged when the item reports the change.
                if (ItemColor != value)
                {
                    ItemViewModel.ItemColor = value;
                }
            }
        }

        public TableRowRangeMarkControlViewModel ParentViewModel { get; private set; }

        public IEnumerable<ISintralInstructionPositionItemViewModel> SintralInstructionPositionItems
        {
            get
            {
                // Offers every instruction position from the factory except Unknown; because Where
                // is lazy, each enumeration reads the factory's current items.
                return
                    ViewModel.Factory.GetSintralInstructionPositionViewModel().Items.Where(
                        itm => itm.Value != SintralInstructionPosition.Unknown);
            }
        }

        /// <summary>
        /// Gets or sets the sort index.
        /// </summary>
        /// <value>
        /// The index of the sort.
        /// </value>
        public override ushort SortIndex { get; set; }

        #endregion

        #region Operations

        public void SetParent(TableRowRangeMarkControlViewModel tableRowRangeMarkControlViewModel)
        {
            // Replaces the parent used by all parent-dependent members; it is needed when the
            // wrapper was built with the parameterless constructor.
            ParentViewModel = tableRowRangeMarkControlViewModel;
        }

        internal override void InitItemViewModel()
        {
            // Forwards item changes to OnItemChanged, which turns them into property notifications
            // on this wrapper.
            ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefRowRangeMark, ITableItemRowRangeMarkViewModel>> GetInternalItems()
        {
            // Sibling rows are the parent's InternalItems, so the base class works on the same
            // list as the table.
            return ParentViewModel.InternalItems;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Description and colour changes from the item are passed on to the binding.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs<TableItemRefRowRangeMarkProperties> e)
        {
            TableItemRefRowRangeMarkProperties propertyName = e.Argument;

            // Only Description and ItemColor are forwarded; any other property reported by the
            // item raises nothing here.
            switch (propertyName)
            {
                case TableItemRefRowRangeMarkProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case TableItemRefRowRangeMarkProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;
            }
        }


        #endregion

        
    }
}
