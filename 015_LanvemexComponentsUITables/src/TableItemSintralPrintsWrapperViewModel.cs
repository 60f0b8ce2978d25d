/*
 * Wraps one Sintral print item view model so it can be shown as a grid row and take part in drag
 * and drop. Color and sort index are read and written straight through to the wrapped item view
 * model. The item's ItemChanged event is turned back into property change notifications on the
 * wrapper, so bindings on the row refresh. The parent table view model supplies the maximum sort
 * index and the list of sibling wrappers, and is told when the global status flag changes. The
 * parent must therefore be set, through the constructor or SetParent, before those members are
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemSintralPrintsWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefSintralPrint, ITableItemSintralPrintViewModel>,
                                                           BasicControls.Controls.DataGrid.IDragDropItem
    {
        #region Constructor

        public TableItemSintralPrintsWrapperViewModel(TableSintralPrintControlViewModel parentViewModel, ITableItemSintralPrintViewModel itemViewModel) : base(itemViewModel)
        {
            ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// The parameterless constructor leaves ParentViewModel null; SetParent has to be called
        /// before any member that goes through the parent.
        /// </summary>
        public TableItemSintralPrintsWrapperViewModel()
        {
        }

        #endregion

        #region IDragDropItem

        /// <summary>
        /// Every row can be dragged, and CanDrop together with CanDropItem accepts any drop, so
        /// ordering is not restricted by item content.
        /// </summary>
        public bool CanDrag => true;

        public bool CanDrop => true;

        #endregion

        #region Public Properties

        /// <summary>
        /// Asked for from the factory on every read; these entries are the choices offered by the
        /// ExecutionDefinition combo box column.
        /// </summary>
        public IEnumerable<ISintralExecutionDefinitionTypeItemViewModel> ExecutionDefinitionItems => ViewModelFactory.ViewModel.Factory.GetSintralExecutionDefinitionTypeViewModel().Items;

        /// <summary>
        /// Delegates to the parent table, so the numeric editor's upper bound is the same for every
        /// row.
        /// </summary>
        protected override int GetMaxSortIndex()
        {
            return ParentViewModel.GetMaxSortIndex();
        }

        public override bool IsInGlobalStatus
        {
            get { return base.IsInGlobalStatus; }
            set
            {
                // Returning early on an unchanged value keeps the parent from being told about a
                // change that did not happen.
                if (IsInGlobalStatus == value)
                {
                    return;
                }
                base.IsInGlobalStatus = value;
                // The parent is told only after the base has stored the new value, so it sees the
                // updated flag on this wrapper.
                ParentViewModel.SetItemToGlobalStatus(this);
            }
        }

        /// <summary>
        /// This setter raises no notification itself; OnItemChanged raises it when the item view
        /// model reports ItemColor through ItemChanged.
        /// </summary>
        public override Data.DataColor ItemColor
        {
            get { return ItemViewModel.ItemColor; }
            set
            {
                if (ItemColor == value)
                {
                    return;
                }
                ItemViewModel.ItemColor = value;
            }
        }

        public TableSintralPrintControlViewModel ParentViewModel { get; private set; }

        /// <summary>
        /// Like ItemColor, the change notification for SortIndex comes back through OnItemChanged,
        /// which also keeps the live-sorted grid view in step.
        /// </summary>
        public override ushort SortIndex
        {
            get { return ItemViewModel.SortIndex; }
            set
            {
                if (SortIndex == value)
                {
                    return;
                }
                ItemViewModel.SortIndex = value;
            }
        }

        #endregion

        #region Public Methods

        public bool CanDropItem(BasicControls.Controls.DataGrid.IDragDropItem dragDropItem)
        {
            return true;
        }

        public void SetParent(TableSintralPrintControlViewModel tableSintralPrintControlViewModel)
        {
            ParentViewModel = tableSintralPrintControlViewModel;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Subscribing here is what makes the wrapper react to changes made directly on the item
        /// view model, not just through the wrapper.
        /// </summary>
        internal override void InitItemViewModel()
        {
            ItemViewModel.ItemChanged += OnItemChanged;
        }

        /// <summary>
        /// The sibling rows come from the parent, so this also needs ParentViewModel to be set.
        /// </summary>
        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefSintralPrint, ITableItemSintralPrintViewModel>> GetInternalItems()
        {
            return ParentViewModel.InternalItems;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only ItemColor and SortIndex are forwarded; any other property reported by the item
        /// raises nothing on the wrapper.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs<TableItemRefSintralPrintProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefSintralPrintProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;
                case TableItemRefSintralPrintProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;
            }
        }

        #endregion
    }
}
