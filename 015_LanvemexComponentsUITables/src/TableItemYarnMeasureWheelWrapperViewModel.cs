/*
 * Wraps one yarn measure wheel item view model for display in the wheel table and links it to the
 * TableYarnMeasureWheelControlViewModel that owns it. The parent supplies the shared item list,
 * the highest sort index and the yarn carrier view model, and the selected carrier row is looked
 * up there by key. The parent must be set, through the constructor or SetParent, before
 * IsInGlobalStatus is changed or SelectedYcItemViewModel is read, because both use it.
 * InitItemViewModel subscribes to item changes so that a change of the yarn carrier key raises a
 * change for SelectedYcItemViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableItemYarnMeasureWheelWrapperViewModel 
        : TableItemBaseWrapperViewModel<ITableItemRefYarnMeasureWheel, ITableItemYarnMeasureWheelViewModel>
    {
        public TableItemYarnMeasureWheelWrapperViewModel(TableYarnMeasureWheelControlViewModel parentViewModel, ITableItemYarnMeasureWheelViewModel itemViewModel) : base(itemViewModel)
        {
            ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// Leaves ParentViewModel unset, so SetParent has to be called before any member that reads
        /// the parent is used.
        /// </summary>
        public TableItemYarnMeasureWheelWrapperViewModel()
        {
        }

        public override bool IsInGlobalStatus
        {
            get => base.IsInGlobalStatus;
            set
            {
                // Only a real change is stored and passed on, so setting the same value twice does
                // not notify the parent again.
                if (IsInGlobalStatus != value)
                {
                    base.IsInGlobalStatus = value;
                    // The parent is told after the base value is stored, so it sees the new
                    // status.
                    ParentViewModel.SetItemToGlobalStatus(this);
                }
            }
        }

        public override DataColor ItemColor { get; set; }

        public TableYarnMeasureWheelControlViewModel ParentViewModel { get; private set; }

        public IYcItemViewModel SelectedYcItemViewModel
        {
            // Returns the first carrier row whose key equals the item's YarnCarrierKey, or null
            // when no row matches.
            get { return ParentViewModel.YcViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(ItemViewModel.YarnCarrierKey)); }
        }

        public override ushort SortIndex { get; set; }

        public void SetParent(TableYarnMeasureWheelControlViewModel tableYarnMeasureWheelControlViewModel)
        {
            ParentViewModel = tableYarnMeasureWheelControlViewModel;
        }

        internal override void InitItemViewModel()
        {
            // Each call adds one more handler, so calling it again would raise the notification
            // twice for one change.
            ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefYarnMeasureWheel, ITableItemYarnMeasureWheelViewModel>> GetInternalItems()
        {
            return ParentViewModel.InternalItems;
        }

        protected override int GetMaxSortIndex()
        {
            return ParentViewModel.GetMaxSortIndex();
        }

        private void OnItemChanged(object sender, EventArgs<TableItemRefYarnMeasureWheelProperties> e)
        {
            var changedProperty = e.Argument;
            // Only a YarnCarrierKey change affects SelectedYcItemViewModel, so any other property
            // change is ignored here.
            if (changedProperty == TableItemRefYarnMeasureWheelProperties.YarnCarrierKey)
            {
                OnPropertyChanged(() => SelectedYcItemViewModel);
            }
        }
    }
}
