/*
 * Wraps one multi-step narrowing item data object for binding. Getters read straight from
 * DataItem. Setters skip a value equal to the current one; any other value is assigned inside
 * TransactionManagerHelper.UseTransaction, and every setter uses the same transaction id. The
 * constructor subscribes to DataItem.Changed, whose handler turns each property code into a
 * property-changed notification and then re-raises the event through ItemChanged. Cleanup detaches
 * that subscription when the wrapper is dropped.
 */
using System;
using System.Linq.Expressions;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    public class MultiStepNarrowingItemRefViewModel : BindingBase, IMultiStepNarrowingItemRefViewModel
    {
        /// <summary>
        /// Stores ItemChanged subscribers: the event's add and remove accessors route here instead
        /// of a delegate field, and FireEvent receives sender and args as an object array.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        /// <summary>
        /// Resolved from the dependency injection container once per instance, when the field is
        /// initialized; only the distance range is read from it.
        /// </summary>
        private readonly IValueRangesDistributor valueRanges = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

        public MultiStepNarrowingItemRefViewModel(IMultiStepNarrowingItemRef dataItem)
        {
            DataItem = dataItem;
            DataItem.Changed += OnMultiStepNarrowingChanged;
        }

        public short Distance
        {
            get { return DataItem.Distance; }
            set
            {
                // This setter raises no notification itself; Distance is re-announced only when
                // DataItem.Changed reports the change and OnMultiStepNarrowingChanged handles it.
                if (Distance != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.Distance = value);
                }
            }
        }
        public short MaxDistanceValue => valueRanges.Table_ShapeLine_MultiStepNarrowing_Distance_MaxValue;
        /// <summary>
        /// Mirrors the maximum around zero: a maximum of 500 gives a range of -500 to 500. The
        /// negation happens in int and is cast back to short.
        /// </summary>
        public short MinDistanceValue => (short)-MaxDistanceValue;

        public ushort Index
        {
            get { return DataItem.Index; }
            set
            {
                if (Index != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.Index = value);
                }
            }
        }
        public IMultiStepNarrowingItemRef DataItem { get; }
        public ShapeNarrowingLook ShapeNarrowingLook
        {
            get { return DataItem.ShapeNarrowingLook; }
            set
            {
                if (ShapeNarrowingLook != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.ShapeNarrowingLook = value);
                }
            }
        }
        public ShapeOverlapWidthNarrowing ShapeOverlapWidthNarrowing
        {
            get { return DataItem.ShapeOverlapWidthNarrowing; }
            set
            {
                if (ShapeOverlapWidthNarrowing != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.ShapeOverlapWidthNarrowing = value);
                }
            }
        }

        #region Cleanup

        /// <summary>
        /// Detaches from DataItem.Changed; MultiStepNarrowingRefViewModel calls this right after
        /// removing the wrapper from its list.
        /// </summary>
        public void Cleanup()
        {
            DataItem.Changed -= OnMultiStepNarrowingChanged;
        }

        #endregion

        #region Eventing

        public event EventHandler<EventArgs<MultiStepNarrowingItemRefProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion

        #region DataItemEvents

        private void OnMultiStepNarrowingChanged(object sender, EventArgs<MultiStepNarrowingItemRefProperties> e)
        {
            // A code outside the four cases raises no property notification but is still passed on
            // to ItemChanged below.
            switch (e.Argument)
            {
                case MultiStepNarrowingItemRefProperties.Distance:
                    OnPropertyChanged(() => Distance);
                    break;
                case MultiStepNarrowingItemRefProperties.ShapeNarrowingLook:
                    OnPropertyChanged(() => ShapeNarrowingLook);
                    break;
                case MultiStepNarrowingItemRefProperties.ShapeOverlapWidthNarrowing:
                    OnPropertyChanged(() => ShapeOverlapWidthNarrowing);
                    break;
                case MultiStepNarrowingItemRefProperties.Index:
                    OnPropertyChanged(() => Index);
                    break;
            }

            // Forwards the original args with this wrapper as sender, so subscribers can tell both
            // which item and which property changed.
            itemChangedUiWeakEvent.FireEvent(new object[] { this, e });
        }
        #endregion
    }
}
