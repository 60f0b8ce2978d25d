/*
 * Presents the multi-step narrowing data of a shape line to the UI, keeps one child view model per
 * narrowing item, and works out which filling applies when none is set. Scalar properties read
 * from DataItem and write through one shared transaction id, like the item wrapper. The child list
 * changes only in OnCollectionChanged, which runs on the data item's add and remove events and is
 * replayed for existing items at construction and at Cleanup. The default filling comes from the
 * main line on a sub-line, otherwise from the default shape line values. Change events from both
 * sources are watched, so bindings to the default properties refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;


namespace Lanvemex.Components.ViewModelFactory
{
    public class MultiStepNarrowingRefViewModel : BaseNodeViewModel, IMultiStepNarrowingRefViewModel
    {
        /// <summary>
        /// Holds ItemChanged subscribers. It fires for this line's own property changes and for
        /// default or main-line filling changes that alter the effective default.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public MultiStepNarrowingRefViewModel(TableItemShapeLineViewModel parentViewModel, IDefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel, IMultiStepNarrowingRef dataItem) 
            : base(parentViewModel, defaultShapeLineValuesViewModel)
        {
            // DataItem stays fixed for the instance's life; every handler subscribed in this
            // constructor is removed again in Cleanup.
            DataItem = dataItem;
            DataItem.Changed += OnMultiStepNarrowingChanged;
            DataItem.ItemsCollectionChanged += OnCollectionChanged;
            MultiStepNarrowingItems = new AsyncObservableCollection<IMultiStepNarrowingItemRefViewModel>();
            // MultiStepNarrowingItems is the mutable list, filled through Factory on the UI
            // thread; this read-only wrapper lets bindings see its changes while only this class
            // can modify it.
            MultiStepNarrowingItemCollection = new ReadOnlyObservableCollection<IMultiStepNarrowingItemRefViewModel>(MultiStepNarrowingItems);
            // Replays every existing data item as an Added event, so the initial list is built by
            // the same code path as later additions.
            DataItem.MultiStepNarrowingItems.ForEach(itm => OnCollectionChanged(null, new EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>(MultiStepNarrowingItemsChangeType.Added, itm)));

            // With no main line at construction, no main-line listener is attached.
            if (MainLine != null)
            {
                MainLine.MultiStepNarrowingViewModel.ItemChanged += OnMultiStepNarrowingMainLineChanged;
            }
        }
        public IMultiStepNarrowingRef DataItem { get; }
        /// <summary>
        /// Finds the knitting element for the default filling by walking five ParentViewModel
        /// levels up to the owner of KnittingElementViewModel.
        /// </summary>
        public IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel => ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(DefaultFillingUnionKeyOrId);
        public UnionKeyOrId DefaultFillingUnionKeyOrId
        {
            get
            {
                // Example: on a sub-line whose main line has filling K set, K is returned. If the
                // main line's filling is null, or this line is not a sub-line, the default shape
                // line values supply the result.
                if (ParentViewModel.IsSubLine && MainLine?.MultiStepNarrowingViewModel.FillingUnionKeyOrId != null)
                {
                    return MainLine.MultiStepNarrowingViewModel.FillingUnionKeyOrId.Value;
                }
                else
                {
                    return DefaultShapeLineValuesViewModel.MultiStepNarrowingFillingUnionKeyOrId;
                }
            }
        }
        /// <summary>
        /// Null when no filling is set on this line, so a binding can fall back to
        /// DefaultFillingKnittingElementViewModel; otherwise it is looked up the same way as the
        /// default.
        /// </summary>
        public IKnittingElementItemViewModel FillingKnittingElementViewModel => FillingUnionKeyOrId != null ? ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(FillingUnionKeyOrId.Value) : null;
        public UnionKeyOrId? FillingUnionKeyOrId
        {
            get { return DataItem.FillingUnionKeyOrId; }
            set
            {
                // An unchanged value skips the transaction. The notifications for this property
                // and the related filling properties come from OnMultiStepNarrowingChanged, not
                // from here.
                if (FillingUnionKeyOrId != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.FillingUnionKeyOrId = value);
                }
            }
        }
        public ReadOnlyObservableCollection<IMultiStepNarrowingItemRefViewModel> MultiStepNarrowingItemCollection { get; set; }
        public ushort PleatDistance
        {
            get { return DataItem.PleatDistance; }
            set
            {
                if (PleatDistance != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.PleatDistance = value);
                }
            }
        }
        public ushort PleatNumber
        {
            get { return DataItem.PleatNumber; }
            set
            {
                if (PleatNumber != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.PleatNumber = value);
                }
            }
        }
        public ushort PleatOverlap
        {
            get { return DataItem.PleatOverlap; }
            set
            {
                if (PleatOverlap != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.PleatOverlap = value);
                }
            }
        }
        public ushort SpikeDistance
        {
            get { return DataItem.SpikeDistance; }
            set
            {
                if (SpikeDistance != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.SpikeDistance = value);
                }
            }
        }
        public ushort SpikeDistanceToCenter
        {
            get { return DataItem.SpikeDistanceToCenter; }
            set
            {
                if (SpikeDistanceToCenter != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.SpikeDistanceToCenter = value);
                }
            }
        }
        public ushort SpikeRibWidth
        {
            get { return DataItem.SpikeRibWidth; }
            set
            {
                if (SpikeRibWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.SpikeRibWidth = value);
                }
            }
        }
        public ShapeMultiStepSpikeType SpikeType
        {
            get { return DataItem.SpikeType; }
            set
            {
                if (SpikeType != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.Fixed_ShapeLine_MultiStepNarrowingRef_SetPropertyValues,
                        () => DataItem.SpikeType = value);
                }
            }
        }

        internal AsyncObservableCollection<IMultiStepNarrowingItemRefViewModel> MultiStepNarrowingItems { get; set; }
        /// <summary>
        /// Narrows the list to the concrete wrapper type, which exposes DataItem for matching and
        /// Cleanup for disposal on removal.
        /// </summary>
        internal IEnumerable<MultiStepNarrowingItemRefViewModel> MyItems => MultiStepNarrowingItems.OfType<MultiStepNarrowingItemRefViewModel>();

        #region Eventing
        public event EventHandler<EventArgs<MultiStepNarrowingRefProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }
        #endregion


        /// <summary>
        /// Only creates the item through the data object. The list gains a wrapper for it only
        /// after the data item raises ItemsCollectionChanged with Added.
        /// </summary>
        public IMultiStepNarrowingItemRef CreateMultiStepNarrowingItem()
        {
            return DataItem.CreateMultiStepNarrowingItem();
        }

        public void AddMultiStepNarrowingItem(IMultiStepNarrowingItemRef item)
        {
            DataItem.AddMultiStepNarrowingItem(item);
        }

        public void DeleteMultiStepNarrowingItem(IMultiStepNarrowingItemRef item)
        {
            DataItem.DeleteMultiStepNarrowingItem(item);
        }

        /// <summary>
        /// The argument must be a MultiStepNarrowingItemRefViewModel: the as-cast yields null for
        /// any other implementation, and reading DataItem then throws NullReferenceException.
        /// </summary>
        public void DeleteMultiStepNarrowingItem(IMultiStepNarrowingItemRefViewModel item)
        {
            var itm = item as MultiStepNarrowingItemRefViewModel;
            DataItem.DeleteMultiStepNarrowingItem(itm.DataItem);
        }

        #region Cleanup

        public override void Cleanup()
        {
            // Replays every current data item as Removed, so each child wrapper leaves the list
            // and detaches from its data item before this instance drops its own handlers.
            DataItem.MultiStepNarrowingItems.ForEach(itm => OnCollectionChanged(null, new EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>(MultiStepNarrowingItemsChangeType.Removed, itm)));

            DataItem.Changed -= OnMultiStepNarrowingChanged;
            DataItem.ItemsCollectionChanged -= OnCollectionChanged;

            // Undoes the constructor's main-line subscription. base.Cleanup runs last, after the
            // handlers on DataItem and on the main line are removed.
            if (MainLine?.MultiStepNarrowingViewModel != null)
            {
                MainLine.MultiStepNarrowingViewModel.ItemChanged -= OnMultiStepNarrowingMainLineChanged;
            }

            base.Cleanup();
        }

        #endregion

        /// <summary>
        /// Reacts only to a change of the default filling; changes to other default properties are
        /// ignored here.
        /// </summary>
        protected override void OnDefaultValuesChanged(object sender, EventArgs<DefaultShapeLineValuesProperties> e)
        {
            var property = e.Argument;

            switch (property)
            {
                case DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId:
                {
                    // Notifications fire only when ShouldPropertyChangedByDefaultChanged finds
                    // that the default is actually used. The ItemChanged event then carries
                    // FillingUnionKeyOrId even though the stored value did not change, so
                    // listeners recompute the effective filling.
                    if (ShouldPropertyChangedByDefaultChanged(d => d.FillingUnionKeyOrId,
                        () =>
                        {
                            OnPropertyChanged(() => DefaultFillingUnionKeyOrId);
                        },
                        () =>
                        {
                            OnPropertyChanged(() => DefaultFillingKnittingElementViewModel);
                        }))
                    {
                        itemChangedUiWeakEvent.FireEvent(new object[] { this, new EventArgs<MultiStepNarrowingRefProperties>(MultiStepNarrowingRefProperties.FillingUnionKeyOrId) });
                    }
                    break;
                }
            }
        }

        #region DataItemEvents

        private void OnCollectionChanged(object sender, EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef> e)
        {
            switch (e.FirstArgument)
            {
                case MultiStepNarrowingItemsChangeType.Added:
                    {
                        var item = e.SecondArgument;
                        // Each Added entry gets a fresh wrapper; there is no duplicate check, so a
                        // data item reported twice would get two wrappers.
                        Factory.AddSyncToUiThread(MultiStepNarrowingItems, new MultiStepNarrowingItemRefViewModel(item));
                    }
                    break;

                case MultiStepNarrowingItemsChangeType.Removed:
                    {
                        var oldItem = e.SecondArgument;
                        // Matches by reference on DataItem. If no wrapper is found, the removal is
                        // ignored.
                        var itemToDelete = MyItems.FirstOrDefault(itm => itm.DataItem == oldItem);

                        if (itemToDelete != null)
                        {
                            Factory.RemoveSyncToUiThread(MultiStepNarrowingItems, itemToDelete);
                            // The wrapper is taken out of the list first, then Cleanup detaches it
                            // from its data item's Changed event.
                            itemToDelete.Cleanup();
                        }
                    }
                    break;
            }
        }

        private void OnMultiStepNarrowingChanged(object sender, EventArgs<MultiStepNarrowingRefProperties> e)
        {
            switch (e.Argument)
            {
                case MultiStepNarrowingRefProperties.FillingUnionKeyOrId:
                {
                    // A filling change announces the stored value, its knitting element and both
                    // default properties together.
                    OnPropertyChanged(() => FillingUnionKeyOrId);
                    OnPropertyChanged(() => FillingKnittingElementViewModel);
                    OnPropertyChanged(() => DefaultFillingUnionKeyOrId);
                    OnPropertyChanged(() => DefaultFillingKnittingElementViewModel);
                    break;
                }
                case MultiStepNarrowingRefProperties.SpikeType:
                {
                    OnPropertyChanged(() => SpikeType);
                    break;
                }
                case MultiStepNarrowingRefProperties.SpikeRibWidth:
                {
                    OnPropertyChanged(() => SpikeRibWidth);
                    break;
                }
                case MultiStepNarrowingRefProperties.SpikeDistance:
                {
                    OnPropertyChanged(() => SpikeDistance);
                    break;
                }
                case MultiStepNarrowingRefProperties.SpikeDistanceToCenter:
                {
                    OnPropertyChanged(() => SpikeDistanceToCenter);
                    break;
                }
                case MultiStepNarrowingRefProperties.PleatOverlap:
                {
                    OnPropertyChanged(() => PleatOverlap);
                    break;
                }
                case MultiStepNarrowingRefProperties.PleatDistance:
                {
                    OnPropertyChanged(() => PleatDistance);
                    break;
                }
                case MultiStepNarrowingRefProperties.PleatNumber:
                {
                    OnPropertyChanged(() => PleatNumber);
                    break;
                }
            }

            // Every change, including codes without a case above, is forwarded to ItemChanged with
            // this instance as sender.
            itemChangedUiWeakEvent.FireEvent(new object[] { this, e });
        }

        /// <summary>
        /// Handles the main line's ItemChanged. Only filling changes matter, because a sub-line
        /// reads its default filling from the main line.
        /// </summary>
        private void OnMultiStepNarrowingMainLineChanged(object sender, EventArgs<MultiStepNarrowingRefProperties> e)
        {
            var property = e.Argument;

            switch (property)
            {
                case MultiStepNarrowingRefProperties.FillingUnionKeyOrId:
                {
                    // ShouldPropertyChangedByMainLineChanged receives this line's own filling and
                    // the two notification callbacks. When it returns true, the main line's args
                    // are forwarded unchanged to this instance's subscribers.
                    if (ShouldPropertyChangedByMainLineChanged(FillingUnionKeyOrId,
                        () =>
                        {
                            OnPropertyChanged(() => DefaultFillingUnionKeyOrId);
                        },
                        () =>
                        {
                            OnPropertyChanged(() => DefaultFillingKnittingElementViewModel);
                        }))
                    {
                        itemChangedUiWeakEvent.FireEvent(new object[] { this, e });
                    }
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Decides whether a changed default is visible on this line, and raises the given
        /// notifications when it is. The selector reads the same nullable property from this
        /// instance and from the main line's view model. If this line's own value is set, the
        /// result is false with no notification. If it is null on a sub-line that has a main line,
        /// the result is true only when the main line's value is also null. If it is null and the
        /// line is not a sub-line, or has no main line, the result is true. Example: on a sub-line
        /// with its own value null and main line K, K masks the default, so the result is false.
        /// </summary>
        private bool ShouldPropertyChangedByDefaultChanged<TValueType>(
            Func<IMultiStepNarrowingRefViewModel, TValueType?> getValueFunction, 
            Action propertyChanged,
            Action property2Changed = null
            )
        where TValueType : struct
        {
            if (getValueFunction(this) == null)
            {
                if (ParentViewModel.IsSubLine && MainLine != null)
                {
                    if (getValueFunction.Invoke(MainLine.MultiStepNarrowingViewModel) == null)
                    {
                        propertyChanged();
                        property2Changed?.Invoke();
                        return true;
                    }
                }
                else
                {
                    propertyChanged();
                    property2Changed?.Invoke();
                    return true;
                }
            }
            return false;
        }
    }
}
