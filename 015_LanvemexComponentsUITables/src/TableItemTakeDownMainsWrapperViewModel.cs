/*
 * Wraps one take-down-main table item view model as a grid row, either as the main row of an item
 * or as one of its region rows, and works as a drag-and-drop item in the data grid. Work that
 * touches the whole table, such as sort indexes, reordering, adding or removing region rows and
 * global status, is handed to the parent control view model. The parameterless constructor leaves
 * the parent unset, so SetParent must run before any member that reaches the parent.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemTakeDownMainsWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefTakeDownMain, ITableItemTakeDownMainViewModel, ITableItemRefNodeTakeDownMain, ITableItemNodeTakeDownMainViewModel>, BasicControls.Controls.DataGrid.IDragDropItem
    {
        #region Parent
        /// <summary>
        /// Main-row wrapper: the displayed node is the item's own main node.
        /// </summary>
        public TableItemTakeDownMainsWrapperViewModel(TableTakeDownMainControlViewModel parentViewModel, ITableItemTakeDownMainViewModel itemViewModel)
            : base(itemViewModel, WrapperType.MainItem)
        {
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }
        /// <summary>
        /// Region-row wrapper: the displayed node is the given region node rather than the item's
        /// main node.
        /// </summary>
        public TableItemTakeDownMainsWrapperViewModel(TableTakeDownMainControlViewModel parentViewModel, ITableItemTakeDownMainViewModel itemViewModel, ITableItemNodeTakeDownMainViewModel regionNode)
            : base(itemViewModel, WrapperType.RegionItem)
        {
            ParentViewModel = parentViewModel;
            CurrentNodeViewModel = regionNode;
        }
        public TableItemTakeDownMainsWrapperViewModel()
            :base()
        {
        }
        /// <summary>
        /// Only main rows can be dragged or dropped; region rows stay with their item.
        /// </summary>
        public bool CanDrag => IsMainItem;
        public bool CanDrop => IsMainItem;

        public override bool IsInGlobalStatus
        {
            get { return base.IsInGlobalStatus; }
            set
            {
                // The parent is told only on a real change, and only after the base value is
                // stored, so it sees the new status.
                if (IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }
        public TableTakeDownMainControlViewModel ParentViewModel { get; private set; }

        /// <summary>
        /// A new validation is built on every read and accepts only values in the range 0 to 0 or 9
        /// to 120; for example, 5 falls in neither range.
        /// </summary>
        public Business.IValidation TurnBackValidation
        {
            get
            {
                var validation = DependencyInjectionFactory.GetInstance<Business.IValidation>();

                var multiRangeRule = validation.CreateRule<Business.IMultiRangeRule>();
                multiRangeRule.Ranges.Add(new Business.Range(0, 0));
                multiRangeRule.Ranges.Add(new Business.Range(9, 120));

                validation.AddRule(multiRangeRule);
                return validation;
            }
        }

        public IEnumerable<Lanvemex.Components.ViewModelFactory.IWmnTypeItemViewModel> WmnTypes
        {
            get
            {
                // Main rows get the factory's items as they are; region rows get a new list that
                // starts with an empty entry whose Value is null, so three factory items give four
                // choices.
                var viewmodel = ViewModel.Factory.GetWmnTypeViewModel();
                switch (Type)
                {
                    case WrapperType.MainItem:
                        return viewmodel.Items;
                    case WrapperType.RegionItem:
                        var items = new List<IWmnTypeItemViewModel>();
                        items.Add(new DefaultWmnTypeItemViewModel() { DisplayText = String.Empty, IndicatorText = String.Empty, Value = null });
                        items.AddRange(viewmodel.Items);
                        return items;
                    default:
                        return new List<IWmnTypeItemViewModel>();
                }
            }
        }

        #endregion
        public bool CanDropItem(BasicControls.Controls.DataGrid.IDragDropItem dragDropItem)
        {
            return true;
        }
        /// <summary>
        /// Used after the parameterless constructor; like the main-row constructor, it shows the
        /// item's main node.
        /// </summary>
        public void SetParent(TableTakeDownMainControlViewModel tableTakeDownMainControlViewModel)
        {
            ParentViewModel = tableTakeDownMainControlViewModel;
            CurrentNodeViewModel = ItemViewModel.MainNodeViewModel;
        }
        internal override void InitItemViewModel()
        {
            base.InitItemViewModel();
            // Item changes are routed to OnItemChanged so the grid row can refresh.
            ItemViewModel.ItemChanged += OnItemChanged;
        }
        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefTakeDownMain, ITableItemTakeDownMainViewModel, ITableItemRefNodeTakeDownMain, ITableItemNodeTakeDownMainViewModel>> GetInternalItems()
        {
            // Sorting and reordering in the base class work on the parent's full list of rows, not
            // on this wrapper alone.
            return ParentViewModel.InternalItems;
        }

        protected override int GetMaxSortIndex()
        {
            return ParentViewModel.GetMaxSortIndex();
        }

        protected override void OnAddRegionItems(IList<ITableItemNodeTakeDownMainViewModel> newItems)
        {
            // A copy of the list is passed so the parent does not keep the caller's list.
            ParentViewModel.OnAddRegionItems(this, newItems.ToList());
        }

        protected override void OnRemoveRegionItems(IList<ITableItemNodeTakeDownMainViewModel> oldItems)
        {
            ParentViewModel.OnRemoveRegionItems(this, oldItems.ToList());
        }
        protected override void ReorderItems(int newSortIndex)
        {
            ParentViewModel.ReorderItems(this, newSortIndex);
        }

        private void OnItemChanged(object sender, EventArgs<TableItemRefTakeDownMainProperties> e)
        {
            // Only colour and sort index changes are raised again as this wrapper's property
            // changes; all other item changes are ignored here.
            switch (e.Argument)
            {
                case TableItemRefTakeDownMainProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    break;
                case TableItemRefTakeDownMainProperties.SortIndex:
                    OnPropertyChanged(() => SortIndex);
                    break;
                default:
                    break;
            }
        }
    }
}
