/*
 * Wraps one stitch density table item for binding, showing Rows and RowsAfterKnitForChecking at
 * half their stored value when the grading properties select hand knitting, and doubling input
 * before it is stored. The Needles, Rows and RowsAfterKnitForChecking setters write the item
 * inside a TransactionUnit and then ask the shaping business service to update stitch density for
 * that property. Change events from the item are turned into property change notifications on this
 * wrapper. The parameterless constructor leaves the item null, so SetNewItem must run before any
 * property is read, and Cleanup detaches the event handler.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Diagnostics;


    [DebuggerDisplay("TableItemStitchDensityWrapperViewModel Key = {ItemViewModel.Key}")]
    public class TableItemStitchDensityWrapperViewModel : BindingBase, ICleanup
    {
        public TableItemStitchDensityWrapperViewModel(StitchDensityTableViewModel parentViewModel, ITableItemStitchDensityViewModel tableItemStitchDensityViewModel)
        {
            ParentViewModel = parentViewModel;
            ItemViewModel = tableItemStitchDensityViewModel;
            ItemViewModel.ItemChanged += ItemOnItemChanged;
        }

        /// <summary>
        /// Converts between the media color and the item's DataColor; a new DataColor is assigned
        /// only when the color differs, so setting the same color writes nothing.
        /// </summary>
        public System.Windows.Media.Color Color { get => ItemViewModel.ItemColor.Color; set 
            { 
                if (ItemViewModel.ItemColor.Color != value)
                {
                    ItemViewModel.ItemColor = new DataColor(value);
                }
            }
        }

        /// <summary>
        /// Unlike Needles and Rows, a color change is assigned directly, with no transaction unit
        /// and no stitch density update.
        /// </summary>
        public DataColor ItemColor { get => ItemViewModel.ItemColor; set
            {
                if (ItemViewModel.ItemColor != value)
                {
                    ItemViewModel.ItemColor = value;
                }
            }
        }

        /// <summary>
        /// Leaves ItemViewModel and ParentViewModel null, so reading any property before SetNewItem
        /// throws a NullReferenceException.
        /// </summary>
        public TableItemStitchDensityWrapperViewModel()
        {
            
        }

        public ITableItemStitchDensityViewModel ItemViewModel { get; private set; }
        public double Needles { get => ItemViewModel.Needles; set
            {
                // An unchanged value skips both the transaction and the stitch density update.
                if (!Needles.Equals(value))
                {
                    // The assignment and the recalculation run inside the same transaction unit,
                    // and the recalculation comes after the new value is stored.
                    using (new TransactionUnit(TransactionId.StartModelChange, true))
                    {
                        ItemViewModel.Needles = value;
                        DependencyInjectionFactory.GetInstance<IShaping>().StitchDensityBusiness.UpdateStitchDensity(ItemViewModel, TableItemRefStitchDensityProperties.Needles);
                    }
                }
            }
        }

        public StitchDensityTableViewModel ParentViewModel { get; private set; }
        
        /// <summary>
        /// A null stored value stays null; in hand knitting mode a stored 40 is shown as 20.
        /// </summary>
        public double? RowsAfterKnitForChecking
        {
            get
            {
                if (ItemViewModel.RowsAfterKnitForChecking != null)
                {
                    if (ParentViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod)
                    {
                        double val = ItemViewModel.RowsAfterKnitForChecking ?? 0;
                        return val / 2;
                    }
                    else
                    {
                        return ItemViewModel.RowsAfterKnitForChecking ?? 0;
                    }

                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The comparison uses the displayed value, so in hand knitting mode it is made in
                // halved units.
                if(!RowsAfterKnitForChecking.Equals(value))
                {
                    double? val = value;

                    // Null is stored as null; otherwise hand knitting doubles the input, so
                    // entering 15 stores 30, undoing the halving in the getter.
                    if(value != null && ParentViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod)
                    {
                        val *= 2;
                    }

                    using (new TransactionUnit(TransactionId.StartModelChange, true))
                    {
                        ItemViewModel.RowsAfterKnitForChecking = val;
                        DependencyInjectionFactory.GetInstance<IShaping>().StitchDensityBusiness.UpdateStitchDensity(ItemViewModel, TableItemRefStitchDensityProperties.RowsAfterKnitForChecking);
                    }
                }
            }
        }
        /// <summary>
        /// In hand knitting mode the stored row count is halved for display, so a stored 60 shows
        /// as 30.
        /// </summary>
        public double Rows
        {
            get
            {
                if (ParentViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod)
                {
                    return ItemViewModel.Rows / 2;
                }
                else
                {
                    return ItemViewModel.Rows;
                }
            }
            set
            {
                // The comparison is against the displayed value, so it is made before doubling.
                if (!Rows.Equals(value))
                {
                    double val = value;

                    if (ParentViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod)
                    {
                        val *= 2;
                    }

                    using (new TransactionUnit(TransactionId.StartModelChange, true))
                    {
                        ItemViewModel.Rows = val;
                        DependencyInjectionFactory.GetInstance<IShaping>().StitchDensityBusiness.UpdateStitchDensity(ItemViewModel, TableItemRefStitchDensityProperties.Rows);
                    }
                }
            }
        }

        public ushort Key => ItemViewModel.Key.Key;

        /// <summary>
        /// Call this before discarding the wrapper so the item no longer holds a reference to it
        /// through ItemChanged.
        /// </summary>
        public void Cleanup()
        {
            ItemViewModel.ItemChanged -= ItemOnItemChanged;
        }

        /// <summary>
        /// Has effect only while no item is set; later calls, or calls after the two-argument
        /// constructor, are ignored, so a wrapper cannot be rebound.
        /// </summary>
        public void SetNewItem(StitchDensityTableViewModel parentViewModel, ITableItemStitchDensityViewModel item)
        {
            if (ItemViewModel == null)
            {
                this.ParentViewModel = parentViewModel;
                this.ItemViewModel = item;

                ItemViewModel.ItemChanged += ItemOnItemChanged;
            }
        }

        /// <summary>
        /// ItemColor raises both Color and ItemColor, because both read the same data; any other
        /// property value raises nothing.
        /// </summary>
        private void ItemOnItemChanged(object sender, EventArgs<TableItemRefStitchDensityProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefStitchDensityProperties.RowsAfterKnitForChecking:
                    OnPropertyChanged(() => RowsAfterKnitForChecking);
                    break;
                case TableItemRefStitchDensityProperties.Needles:
                    OnPropertyChanged(() => Needles);
                    break;
                case TableItemRefStitchDensityProperties.Rows:
                    OnPropertyChanged(() => Rows);
                    break;
                case TableItemRefStitchDensityProperties.ItemColor:
                    OnPropertyChanged(() => Color);
                    OnPropertyChanged(() => ItemColor);
                    break;
            }
        }

        /// <summary>
        /// Only Rows and RowsAfterKnitForChecking depend on the hand knitting setting, so only
        /// those two are refreshed when it changes.
        /// </summary>
        public void UpdateForHandKnitting()
        {
            OnPropertyChanged(() => Rows);
            OnPropertyChanged(() => RowsAfterKnitForChecking);
        }
    }
}
