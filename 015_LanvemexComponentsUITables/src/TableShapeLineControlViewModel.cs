/*
 * Rebinds this control view model to a different parent shape line and supplies the filter and
 * sort order for its item view. Replaying synthetic Remove and Add collection events through
 * OnSourceItemsCollectionChanged rebuilds the item list from the old line's data to the new one's.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.CommonResources;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Vision;

namespace Lanvemex.Components.UI.Tables
{
    public partial class TableShapeLineControlViewModel : ViewModelBase
    {
        #region Public Methods

      /// <summary>
      /// Not to be used in ShapeLineEditor
      /// </summary>
        private void SetParentShapeLine(ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            // Throws unless IsTelrozo is true.
            if(!IsTelrozo) throw new Exception("Dont use this in ShapeLineEditor");
            // Detached while items are rebuilt so the synthetic changes below do not reach
            // OnItemsCollectionChanged; it is reattached as the last step.
            ShapeLineItems.CollectionChanged -= OnItemsCollectionChanged;
            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(MainShapeLine.SubTableItemShapeLineCollection, OnSourceItemsCollectionChanged);
            // Unsubscribes first, then feeds the old sub-lines and main line to the live-change
            // handler as removals so their items are dropped before the switch.
            OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, MainShapeLine.SubTableItemShapeLineCollection));
            OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, MainShapeLine));
            MainShapeLine = tableItemShapeLineViewModel;
            // Moves the ItemChanged subscription from the old shape view model to the new one, so
            // only one is listened to.
            SingleShapeViewModel.ItemChanged-=OnSingleShapeViewModelChanged;
            SingleShapeViewModel = MainShapeLine.SingleShapeViewModel;
            SingleShapeViewModel.ItemChanged+=OnSingleShapeViewModelChanged;
            // Null if no shape element's line collection contains the new main line.
            ShapeElementViewModel = SingleShapeViewModel.ShapeElementViewModelCollection.FirstOrDefault(itm =>  itm.TableItemShapeLineCollection.Contains(MainShapeLine));
            ReadOnlyObservableCollectionHelper.AddCollectionChanged(MainShapeLine.SubTableItemShapeLineCollection, OnSourceItemsCollectionChanged);
            // The main line is added before its sub-lines.
            OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, MainShapeLine));
            OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, MainShapeLine.SubTableItemShapeLineCollection));
            UpdateGroupInformation();
            ShapeLineItems.CollectionChanged += OnItemsCollectionChanged;
        }
        #endregion
        #region Private Methods

        private bool CollectionViewFilter(object o)
        {
            // Anything that is not a wrapper is hidden, as is any wrapper whose IsVisible is
            // false.
            return o is TableItemShapeLineWrapperViewModel model && model.IsVisible;
        }
        #region Sorter

        int CompareItems(TableItemShapeLineWrapperViewModel item1, TableItemShapeLineWrapperViewModel item2)
        {
            // Nulls sort first: two nulls compare equal, and null against an item gives -1.
            if (item1==null)
            {
                if (item2 == null) return 0;
                return -1;
            }

            if (item2 == null) return 1;

            return item1.ItemViewModel.Key.CompareTo(item2.ItemViewModel.Key);

        }
        #endregion

        #endregion
    }
}
