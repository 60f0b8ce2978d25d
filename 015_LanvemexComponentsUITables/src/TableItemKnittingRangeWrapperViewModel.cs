/*
 * Exposes one knitting range item's factor, heights and rounding flag as bindable properties that
 * read straight from the wrapped item. A write that changes the value sets the item and asks the
 * knitting range business to recalculate for that one property, both inside one transaction. The
 * item's own change events come back as property notifications on the wrapper, so the grid also
 * sees changes the business makes. Cleanup must be called when the wrapper is dropped, because the
 * constructor subscribes to the item's event.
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

    /// <summary>
    /// Wraps one knitting range row for binding: each edit of a height, the factor or the rounding
    /// runs inside a transaction before the knitting range business recalculates the courses, the
    /// placements and the shape.
    /// </summary>
    [DebuggerDisplay("TableItemKnittingRangeWrapperViewModel Key = {ItemViewModel.Key}")]
    public class TableItemKnittingRangeWrapperViewModel : BindingBase, ICleanup
    {
        public TableItemKnittingRangeWrapperViewModel(ITableItemKnittingRangeViewModel tableItemKnittingRangeViewModel)
        {
            ItemViewModel = tableItemKnittingRangeViewModel;
            // This subscription keeps the wrapper reachable from the item until Cleanup removes
            // it.
            ItemViewModel.ItemChanged += ItemOnItemChanged;
        }

        public ITableItemKnittingRangeViewModel ItemViewModel { get; }

        public int Factor
        {
            get => ItemViewModel.Factor;
            set
            {
                // An unchanged value returns here, so no transaction is opened and no
                // recalculation runs for a no-op edit.
                if (Factor != value)
                {
                    Update(() => ItemViewModel.Factor = value, TableItemRefKnittingRangeProperties.Factor);
                }
            }
        }

        public int? HeightInStitches
        {
            get => ItemViewModel.HeightInStitches;
            set
            {
                // Nullable Equals counts null against null as equal, so writing null over null
                // does nothing, while 5 against null goes on to Update.
                if (!HeightInStitches.Equals(value))
                {
                    Update(() => ItemViewModel.HeightInStitches = value, TableItemRefKnittingRangeProperties.HeightInStitches);
                }
            }
        }

        public bool IsRoundedOnTours
        {
            get => ItemViewModel.IsRoundedOnTours;
            set
            {
                if (IsRoundedOnTours != value)
                {
                    Update(() => ItemViewModel.IsRoundedOnTours = value, TableItemRefKnittingRangeProperties.IsRoundedOnTours);
                }
            }
        }

        public double? LinearHeightInCm
        {
            get => ItemViewModel.LinearHeightInCm;
            set
            {
                // The lifted != on double? treats two nulls as equal and null against 2.5 as
                // different.
                if (LinearHeightInCm != value)
                {
                    Update(() => ItemViewModel.LinearHeightInCm = value, TableItemRefKnittingRangeProperties.LinearHeightInCm);
                }
            }
        }

        /// <summary>
        /// Runs the change and the knitting range business's recalculation of the changed property in one transaction.
        /// </summary>
        private void Update(Action change, TableItemRefKnittingRangeProperties property)
        {
            using (new TransactionUnit(TransactionId.StartModelChange, true))
            {
                // The change runs before the recalculation so the business reads the new value
                // from the item.
                change();
                // The shaping service is resolved on every update rather than being held by the
                // wrapper.
                DependencyInjectionFactory.GetInstance<IShaping>().KnittingRangeBusiness.UpdateKnittingRange(ItemViewModel, property);
            }
        }

        public void Cleanup()
        {
            ItemViewModel.ItemChanged -= ItemOnItemChanged;
        }

        /// <summary>
        /// Turns each item change into a notification for the wrapper property that shows it.
        /// </summary>
        private void ItemOnItemChanged(object sender, EventArgs<TableItemRefKnittingRangeProperties> e)
        {
            // Any property value not listed here raises no notification.
            switch (e.Argument)
            {
                case TableItemRefKnittingRangeProperties.Factor:
                    OnPropertyChanged(() => Factor);
                    break;
                case TableItemRefKnittingRangeProperties.HeightInStitches:
                    OnPropertyChanged(() => HeightInStitches);
                    break;
                case TableItemRefKnittingRangeProperties.IsRoundedOnTours:
                    OnPropertyChanged(() => IsRoundedOnTours);
                    break;
                case TableItemRefKnittingRangeProperties.LinearHeightInCm:
                    OnPropertyChanged(() => LinearHeightInCm);
                    break;
            }
        }
    }
}
