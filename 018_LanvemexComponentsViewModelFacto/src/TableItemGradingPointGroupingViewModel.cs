/*
 * Represents one grading point grouping and keeps its collection of member grading point view
 * models in step with the data item's GradingPointKeys. UpdateGradingPointItems compares the
 * current member keys with the data's keys, detaching and removing points that are no longer
 * listed and attaching and adding newly listed ones found in the grading data's point table. It
 * runs once in the constructor and again whenever the data reports a GradingPointKeys change.
 * Other data changes become property notifications, and every change is relayed on ItemChanged.
 * Cleanup detaches from the data item and releases every member point from this group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <inheritdoc cref="ITableItemGradingPointGroupingViewModel" />
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemGradingPointGroupingViewModel :
        TableItemRefBaseViewModel<TableGradingPointGroupingViewModel, ITableItemRefGradingPointGrouping>, ITableItemGradingPointGroupingViewModel
    {
        /// <summary>
        /// Holds the ItemChanged subscribers; the event accessors pass handlers to it.
        /// </summary>
        private readonly Infrastructure.UiWeakEvent itemChangedUiWeakEvent = new Infrastructure.UiWeakEvent();

        /// <inheritdoc />
        public ReadOnlyObservableCollection<ITableItemGradingPointViewModel> GradingPointCollection { get; }

        /// <inheritdoc />
        public ObservableCollection<ITableItemGradingPointViewModel> GradingPointViewModels { get; } = new ObservableCollection<ITableItemGradingPointViewModel>();
        /// <inheritdoc />
        public TableItemGradingPointGroupingViewModel(TableGradingPointGroupingViewModel parentViewModel, ITableItemRefGradingPointGrouping tableDataItem) : base(parentViewModel, tableDataItem)
        {
            // Subscribes before the initial fill, and Cleanup removes this handler again.
            DataItem.TableItemChanged += OnTableItemChanged;

            UpdateGradingPointItems();
            // A read-only view over GradingPointViewModels, so it shows later additions and
            // removals without being rebuilt.
            GradingPointCollection = new ReadOnlyObservableCollection<ITableItemGradingPointViewModel>(GradingPointViewModels);
        }

        private void UpdateGradingPointItems()
        {
            // Members are compared by the inner Key value of their keys.
            var currentListOfGradingPointViewModel =
              GradingPointViewModels.Select(itm => itm.Key.Key).ToList();
            var newListOfGradingPointViewModel = GradingPointKeys.Select(itm => itm.Key).ToList();

            // Except works on sets, so with current keys {1,2,3} and new keys {2,3,4} key 1 is
            // removed and key 4 is added; duplicate keys count once.
            var itemToRemoveFromGroup = currentListOfGradingPointViewModel.Except(newListOfGradingPointViewModel);
            var itemToAddToGroup = newListOfGradingPointViewModel.Except(currentListOfGradingPointViewModel);


            foreach (var keyToRemove in itemToRemoveFromGroup)
            {
                // No work is done if no member has this key.
                var itemViewModel = GradingPointViewModels.FirstOrDefault(itm => itm.Key.Key == keyToRemove);
                if (itemViewModel != null)
                {
                    ((TableItemGradingPointViewModel)itemViewModel).RemoveFromGroup();
                    // The member is released from the group first and then removed through the UI
                    // thread helper.
                    Factory.RemoveSyncToUiThread(GradingPointViewModels, itemViewModel);
                }
            }
            foreach (var keyToAdd in itemToAddToGroup)
            {
                // New members come from the grading point table of the grading data view model two
                // levels up; a key with no matching point is skipped and is tried again on the
                // next update.
                var itemViewModel = ParentViewModel.ParentViewModel.TableGradingPointViewModel.Items.FirstOrDefault(itm => itm.Key.Key == keyToAdd);
                if (itemViewModel != null)
                {
                    ((TableItemGradingPointViewModel)itemViewModel).SetToGroup(this);
                    // The point is bound to this group first and then added through the UI thread
                    // helper.
                    Factory.AddSyncToUiThread(GradingPointViewModels, itemViewModel);
                }
            }
        }

        /// <inheritdoc />
        public bool IsAbsolutePositionXFixedForMove
        {
            get { return DataItem.IsAbsolutePositionXFixedForMove; }
            set
            {
                // Writes only when the value changes, inside a transaction; the notification comes
                // back through OnTableItemChanged.
                if (IsAbsolutePositionXFixedForMove != value) TransactionManagerHelper.UseTransaction(TransactionId.PatternColorInspectorControlDimensioning, () => DataItem.IsAbsolutePositionXFixedForMove = value);
            }
        }
        /// <inheritdoc />
        public bool IsAbsolutePositionYFixedForMove
        {
            get { return DataItem.IsAbsolutePositionYFixedForMove; }
            set
            {
                // Same pattern as the X flag: a guarded transactional write whose notification
                // arrives through the data change event.
                if (IsAbsolutePositionYFixedForMove != value) TransactionManagerHelper.UseTransaction(TransactionId.PatternColorInspectorControlDimensioning, () => DataItem.IsAbsolutePositionYFixedForMove = value);
            }
        }

        /// <summary>Contains information about the object</summary>
        public string DebuggerDisplay => $"{typeof(TableItemGradingPointGroupingViewModel).Name} {nameof(Key)} : {Key.Key}";

        /// <inheritdoc />
        public IShapeDataViewModel ShapeDataViewModel => ParentViewModel.ParentViewModel.ParentViewModel;

        /// <inheritdoc />
        public ITableGradingPointGroupingViewModel TableGradingPointGroupingViewModel => ParentViewModel;

        /// <inheritdoc />
        public event EventHandler<EventArgs<TableItemRefGradingPointGroupingProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <inheritdoc />
        public override void Cleanup()
        {
            // Detaches from the data item first, so no further key changes rebuild the members
            // during cleanup.
            DataItem.TableItemChanged -= OnTableItemChanged;

            // Each member point is released from this group; the collection keeps its entries.
            foreach (var itm in GradingPointViewModels)
            {
                ((TableItemGradingPointViewModel)itm).RemoveFromGroup();
            }
        }

        /// <inheritdoc />
        public Key16[] GradingPointKeys => DataItem.GradingPointKeys;

        /// <inheritdoc />
        public override string ToString() { return DebuggerDisplay; }
        /// <summary>
        /// Turns data change notices into property notifications; a change of GradingPointKeys
        /// instead rebuilds the member collection.
        /// </summary>
        private void OnTableItemChanged(object sender, EventArgs<TableItemRefGradingPointGroupingProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemRefGradingPointGroupingProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;
                case TableItemRefGradingPointGroupingProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;
                case TableItemRefGradingPointGroupingProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;
                case TableItemRefGradingPointGroupingProperties.GradingPointKeys:
                    // The member collection is rebuilt from the new keys rather than raising a
                    // property notification.
                    UpdateGradingPointItems();
                    break;
                case TableItemRefGradingPointGroupingProperties.IsAbsolutePositionXFixedForMove:
                    OnPropertyChanged(() => IsAbsolutePositionXFixedForMove);
                    break;
                case TableItemRefGradingPointGroupingProperties.IsAbsolutePositionYFixedForMove:
                    OnPropertyChanged(() => IsAbsolutePositionYFixedForMove);
                    break;
            }
            // Relayed for every argument after the switch, including changes that only rebuilt the
            // members.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefGradingPointGroupingProperties>(eventArgs.Argument));
        }
    }
}
