/*
 * Exposes a table item that carries a position, a shape line or a shape mark, as a bindable view
 * model. Nearly every property reads straight from DataItem and writes back only when the value
 * differs, inside a ChangeItem transaction run by TransactionManagerHelper. A list of knitting
 * range placement view models is built from the item's data in the constructor. After that, the
 * item's change event keeps the list in step, while the add, remove and clear methods only touch
 * the data. Position queries compare this point against all lines and marks of its single shape.
 * Cleanup removes the grading point lookup entry, cleans up the placement view models and
 * unsubscribes from the event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;
using Lanvemex.Extensions;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract class
        TableItemRefPositionInfoBaseViewModel<TViewModel, TDataTableItem> :
            TableItemRefBaseViewModel<TViewModel, TDataTableItem>,
            ITableItemRefPositionInfoBaseViewModel<TDataTableItem>
        where TViewModel : TableRefBaseViewModel
        where TDataTableItem : ITableItemRefPositionInfoBase
    {
        /// <summary>
        /// Whether the position is on a seam: a shape line marked as seam.
        /// </summary>
        public bool IsSeam => DataItem is ITableItemRefShapeLine shapeLine && shapeLine.IsSeam;

        protected TableItemRefPositionInfoBaseViewModel(TViewModel parentViewModel, TDataTableItem tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            // The backing list has to exist before the event subscription and the initial fill
            // below, since both add to it.
            KnittingRangePlacements = new AsyncObservableCollection<IKnittingRangePlacementDataViewModel>();
            // From here on, Added and Removed changes on the data item's placement collection are
            // mirrored into KnittingRangePlacements until Cleanup unsubscribes.
            tableDataItem.KnittingRangePlacementCollectionChanged += OnKnittingRangePlacementCollectionChanged;
            InitKnittingRangePlacements();
            // The read-only wrapper is built over the same list, so later additions and removals
            // made by the event handler show through it.
            KnittingRangePlacementCollection =
                new ReadOnlyObservableCollection<IKnittingRangePlacementDataViewModel>(KnittingRangePlacements);
        }

        public bool IsRelativeMovingInsideGroupFixedX
        {
            get => DataItem.IsRelativeMovingInsideGroupFixedX;
            set
            {
                // Like the other setters, this one compares with the current value first, so
                // setting an equal value records no undoable ChangeItem transaction.
                if (IsRelativeMovingInsideGroupFixedX != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem, () =>
                        DataItem.IsRelativeMovingInsideGroupFixedX = value);
            }
        }

        public bool IsRelativeMovingInsideGroupFixedY
        {
            get => DataItem.IsRelativeMovingInsideGroupFixedY;
            set
            {
                if (IsRelativeMovingInsideGroupFixedY != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem, () =>
                        DataItem.IsRelativeMovingInsideGroupFixedY = value);
            }
        }

        public Position<double> GroupPositionInPercentage
        {
            get
            {
                return DataItem.GroupPositionInPercentage;
            }
            set
            {
                // Uses the != operator of Position<double>, so the transaction runs only when that
                // operator reports a change.
                if (GroupPositionInPercentage != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem,
                        () => DataItem.GroupPositionInPercentage = value);
                }
            }
        }

        public Point AbsolutePositionInCm
        {
            get
            {
                // The data keeps a Position<double>, which is converted to a WPF Point here and
                // converted back with ToPosition in the setter.
                return DataItem.AbsolutePositionInCm.ToPoint();
            }
            set
            {
                if (AbsolutePositionInCm != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem,
                        () => DataItem.AbsolutePositionInCm = value.ToPosition());
                }
            }
        }

        public Point AbsolutePositionInternalInCm
        {
            get
            {
                // This is a second position on the data item, separate from AbsolutePositionInCm,
                // and it goes through the same Point conversion.
                return DataItem.AbsolutePositionInternalInCm.ToPoint();
            }
            set
            {
                if (AbsolutePositionInternalInCm != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem,
                        () => DataItem.AbsolutePositionInternalInCm = value.ToPosition());
                }
            }
        }

        public double AbsolutePositionXInCm
        {
            get
            {
                return DataItem.AbsolutePositionInCm.X;
            }
            set
            {
                // Equals is used instead of ==, so a NaN assigned over a NaN counts as equal and
                // opens no transaction.
                if (AbsolutePositionXInCm.Equals(value) == false)
                {
                    // Only X is replaced and the current Y is kept. For example, (10, 20) with X
                    // set to 12 becomes (12, 20). The position is built before the transaction and
                    // stored as one whole AbsolutePositionInCm.
                    Position<double> newValue = new Position<double>(value, DataItem.AbsolutePositionInCm.Y);
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem, () => DataItem.AbsolutePositionInCm = newValue);
                }
            }
        }

        public double AbsolutePositionYInCm
        {
            get
            {
                return DataItem.AbsolutePositionInCm.Y;
            }
            set
            {
                if (AbsolutePositionYInCm.Equals(value) == false)
                {
                    // This mirrors the X setter: Y is replaced and the current X is kept, so (10,
                    // 20) with Y set to 5 becomes (10, 5).
                    Position<double> newValue = new Position<double>(DataItem.AbsolutePositionInCm.X, value);
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem, () => DataItem.AbsolutePositionInCm = newValue);
                }
            }
        }

        #region Factory

        /// <summary>
        /// Hides the base DataItem with the item's own type, so members of
        /// ITableItemRefPositionInfoBase can be used without a cast. Storage stays in the base
        /// class.
        /// </summary>
        new public TDataTableItem DataItem
        {
            get
            {
                return base.DataItem;
            }
            set
            {
                base.DataItem = value;
            }
        }

        public Key16 GradingPointKey
        {
            get
            {
                return DataItem.GradingPointKey;
            }
            set
            {
                // Keys are compared by their Key value only, so a Key16 with the same Key value
                // opens no transaction.
                if (GradingPointKey.Key != value.Key)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem,
                        () => DataItem.GradingPointKey = value);
                }
            }
        }

        public bool IsAbsolutePositionXFixedAllSizes
        {
            get
            {
                return DataItem.IsAbsolutePositionXFixedAllSizes;
            }
            set
            {
                if (IsAbsolutePositionXFixedAllSizes != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem, () =>
                        DataItem.IsAbsolutePositionXFixedAllSizes = value);
            }
        }

        public bool IsAbsolutePositionXMovedInternal
        {
            get
            {
                return DataItem.IsAbsolutePositionXMovedInternal;
            }
            set
            {
                if (IsAbsolutePositionXMovedInternal != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem,
                        () =>
                            DataItem.IsAbsolutePositionXMovedInternal = value);
            }
        }

        public bool IsAbsolutePositionYFixedAllSizes
        {
            get
            {
                return DataItem.IsAbsolutePositionYFixedAllSizes;
            }
            set
            {
                if (IsAbsolutePositionYFixedAllSizes != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem, () =>
                        DataItem.IsAbsolutePositionYFixedAllSizes = value);
            }
        }

        public bool IsAbsolutePositionYMovedInternal
        {
            get
            {
                return DataItem.IsAbsolutePositionYMovedInternal;
            }
            set
            {
                if (IsAbsolutePositionYMovedInternal != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem, () =>
                        DataItem.IsAbsolutePositionYMovedInternal = value);
            }
        }

        public abstract bool IsShapeLine { get; }

        public abstract ISingleShapeViewModel SingleShapeViewModel { get; }

        public abstract ITableItemGradingPointViewModel TableItemGradingPointViewModel { get; }

        public bool IsShapeMark
        {
            get
            {
                // Always the opposite of IsShapeLine, so a point counts as exactly one of the two.
                return !IsShapeLine;
            }
        }

        public ReadOnlyObservableCollection<IKnittingRangePlacementDataViewModel> KnittingRangePlacementCollection
        {
            get;
        }

        public Point LastAbsolutePositionInCm
        {
            get
            {
                return DataItem.LastAbsolutePositionInCm.ToPoint();
            }
            set
            {
                // Compared as WPF Points, so the data's position is converted before the check.
                if (LastAbsolutePositionInCm != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem,
                        () => DataItem.LastAbsolutePositionInCm = value.ToPosition());
                }
            }
        }

        public Point TargetPositionInCm
        {
            get
            {
                return DataItem.TargetPositionInCm.ToPoint();
            }
            set
            {
                if (TargetPositionInCm != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeItem,
                        () => DataItem.TargetPositionInCm = value.ToPosition());
                }
            }
        }

        ITableItemRefPositionInfoBase ITableItemRefPositionInfoBaseViewModel.DataItem
        {
            get
            {
                // Gives the interface the same object as the typed DataItem, seen as its base
                // interface.
                return DataItem;
            }
        }

        internal AsyncObservableCollection<IKnittingRangePlacementDataViewModel> KnittingRangePlacements
        {
            get;
        }

        public IKnittingRangePlacementData CreateKnittingRangePlacementData()
        {
            return DataItem.CreateKnittingRangePlacementData();
        }

        public IKnittingRangePlacementDataViewModel AddKnittingRangePlacementData(IKnittingRangePlacementData knittingRangePlacementData)
        {
            DataItem.AddKnittingRangePlacementData(knittingRangePlacementData);
            // The data call raises the Added event, and the handler below may already have created
            // the wrapping view model. This lookup finds it by reference and returns null if no
            // view model wraps that data.
            return KnittingRangePlacementCollection.FirstOrDefault(itm => itm.KnittingRangePlacementData == knittingRangePlacementData);
        }

        public void AddKnittingRangePlacementDataRange(IKnittingRangePlacementData[] knittingRangePlacementData)
        {
            // As with removing and clearing, the view-model list changes here only through the
            // data item's change event, never directly.
            DataItem.AddKnittingRangePlacementDataRange(knittingRangePlacementData);
        }

        public bool RemoveKnittingRangePlacementData(IKnittingRangePlacementData knittingRangePlacementData)
        {
            return DataItem.RemoveKnittingRangePlacementData(knittingRangePlacementData);
        }

        public void ClearAllKnittingRangePlacementData()
        {
            DataItem.ClearAllKnittingRangePlacementData();
        }

        public bool IsRightmostPoint()
        {
            // The sequence includes this point itself, so <= always holds for it. Ties count as
            // rightmost: with X values 3, 5 and 5 and this point at 5, the result is true. An
            // empty sequence also gives true.
            return GetPointsOfSingleShape().All(p => p.AbsolutePositionXInCm <= AbsolutePositionXInCm);
        }

        public bool IsLowestPoint()
        {
            // True when no point of the shape has a smaller Y than this one. Equal Y values still
            // count, and an empty sequence gives true.
            return GetPointsOfSingleShape().All(p => p.AbsolutePositionYInCm >= AbsolutePositionYInCm);
        }

        public bool HasSamePosition()
        {
            // This point is skipped by reference, and positions must match exactly as Points, with
            // no tolerance.
            return GetPointsOfSingleShape().Any(p => p != this && p.AbsolutePositionInCm == AbsolutePositionInCm);
        }

        public bool HasSamePositionColumn()
        {
            // X values are compared with exact double equality, so 5.0 and 5.0000001 count as
            // different columns.
            return GetPointsOfSingleShape().Any(p => p != this && p.AbsolutePositionXInCm == AbsolutePositionXInCm);
        }

        /// <summary>
        /// The shape lines and the marks of this point's single shape.
        /// </summary>
        private IEnumerable<ITableItemRefPositionInfoBaseViewModel> GetPointsOfSingleShape()
        {
            // The Cast lets the line items and the mark items be joined as one sequence of the
            // shared interface. Lines come first, then marks.
            return SingleShapeViewModel.TableShapeLineViewModel.Items.Cast<ITableItemRefPositionInfoBaseViewModel>()
                .Concat(SingleShapeViewModel.TableShapeMarkViewModel.Items);
        }

        public override void Cleanup()
        {
            // Runs first, while SingleShapeViewModel and GradingPointKey still give the same key
            // and size the entry was registered under.
            RemoveGradingPointLookupDictionary();
            KnittingRangePlacements.ForEach(itm =>
            {
                // Every entry must be a concrete KnittingRangePlacementDataViewModel, as the
                // constructor and the event handler create them, or this cast throws.
                KnittingRangePlacementDataViewModel kvm = (KnittingRangePlacementDataViewModel)itm;
                kvm.Cleanup();
            });
            // Unsubscribing last stops later data changes from adding view models to the list that
            // has just been cleaned up.
            DataItem.KnittingRangePlacementCollectionChanged -= OnKnittingRangePlacementCollectionChanged;
        }
        #endregion

        #region Private

        protected void UpdateGradingPointLookupDictionary()
        {
            // Does nothing when the shape has no grading data view model, or when its grading
            // point table is not a TableGradingPointViewModel.
            if (this.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel?.TableGradingPointViewModel is TableGradingPointViewModel gradingPointTableViewModel)
            {
                IShapeSizeItemViewModel currentSizeItemVm = this.SingleShapeViewModel.ShapeSizeItemViewModel;
                // Registers this point under its GradingPointKey and the Id of its size, so the
                // grading point table can look it up per size.
                gradingPointTableViewModel.AddOrUpdateLookupEntry(GradingPointKey, currentSizeItemVm.Id, this);
            }
        }

        private void InitKnittingRangePlacements()
        {
            foreach (IKnittingRangePlacementData itm in DataItem.KnittingRangePlacementCollection)
            {
                // Each placement view model gets this view model as its owner, together with the
                // data it wraps.
                KnittingRangePlacements.Add(new KnittingRangePlacementDataViewModel(this, itm));
            }
        }

        private void OnKnittingRangePlacementCollectionChanged(object sender, EventArgs<KnittingRangePlacementCollectionChangeType, IKnittingRangePlacementData> e)
        {
            switch (e.FirstArgument)
            {
                case KnittingRangePlacementCollectionChangeType.Added: //added
                    // The assertion only runs in debug builds. In release builds a null argument
                    // reaches the constructor unchecked.
                    Debug.Assert(e.SecondArgument != null);
                    KnittingRangePlacements.Add(new KnittingRangePlacementDataViewModel(this, e.SecondArgument!));
                    break;
                case KnittingRangePlacementCollectionChangeType.Removed: //removed
                    Debug.Assert(e.SecondArgument != null);
                    IKnittingRangePlacementDataViewModel toRemove =
                        KnittingRangePlacements.FirstOrDefault(itm => itm.KnittingRangePlacementData == e.SecondArgument!);
                    if (toRemove != null)
                    {
                        KnittingRangePlacements.Remove(toRemove);
                        // The view model is taken out of the list before its cleanup, so bound
                        // views stop showing it first.
                        KnittingRangePlacementDataViewModel kvm = (KnittingRangePlacementDataViewModel)toRemove;
                        kvm.Cleanup();
                    }
                    break;
            }
        }

        private void RemoveGradingPointLookupDictionary()
        {
            // Uses the same null and type check as the update method, so removal is skipped in
            // exactly the cases where registration was skipped.
            if (this.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel?.TableGradingPointViewModel is TableGradingPointViewModel gradingPointTableViewModel)
            {
                IShapeSizeItemViewModel currentSizeItemVm = this.SingleShapeViewModel.ShapeSizeItemViewModel;
                gradingPointTableViewModel.RemoveLookupEntry(GradingPointKey, currentSizeItemVm.Id, this);
            }
        }

        #endregion
    }
}
