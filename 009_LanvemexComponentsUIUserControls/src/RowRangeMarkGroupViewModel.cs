/*
 * View model for one group of row range marks. The constructor splits the incoming items into a
 * head item and selectable items, optionally appends an empty choice, and exposes them through a
 * sorted, filtered ListCollectionView. The selected key is held in a field, and changing it raises
 * SelectionChanged and a property change notification. SetFilter narrows the view to given keys,
 * and the filter also asks the grouper whether each key is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Del des RowRange viewmodels for die GUI.
    /// </summary>
    public class RowRangeMarkGroupViewModel : BindingBase, IRowRangeMarkGroupItem, IEnumerable<ITableItemRowRangeMarkViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RowRangeMarkGroupViewModel"/> class.
        /// </summary>
        public RowRangeMarkGroupViewModel(IRowRangeGrouper rowRangeGrouper, IList<ITableItemRowRangeMarkViewModel> group) : base()
        {
            this.RowRangeGrouper = rowRangeGrouper;
            // First throws if the group has no item with IsGroupHeadValue true, so callers must
            // pass a head.
            this.GroupItem = group.First(itm => itm.IsGroupHeadValue == true);
            var lst = group.Where(itm => itm.IsGroupItemValue == true).ToList();
            PossibleItems = new ObservableCollection<ITableItemRowRangeMarkViewModel>(lst);

            if (GroupItem.IsEmptyItemPossible)
            {
                var emptyViewmodel = new DefaultTableItemRowRangeMarkViewModel();
                emptyViewmodel.Description = Translation["RowRangeMarkItem_Empty_Prefix"] + " " + GroupItem.Description;
                emptyViewmodel.Key = Key16.Empty;
                emptyViewmodel.SubIndex = 0;

                PossibleItems.Add(emptyViewmodel);

            }

            // Starts with every possible key, so before any SetFilter call the filter depends only
            // on the grouper.
            FilterdKeys = PossibleItems.Select(itm => itm.Key).ToList(); 

            // Selects the first possible item: a group item if any exist, otherwise the empty
            // item. If there is neither, First throws.
            SelectedRowRangeMark = PossibleItems.First().Key;
            ListCollectionView = new ListCollectionView(PossibleItems);

            ITableItemRowRangeMarkViewModel dummyItem = null;
            // Sorts the view by SubIndex ascending. dummyItem only serves to name that property
            // through a typed lambda.
            ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.SubIndex), ListSortDirection.Ascending));

            ListCollectionView.Filter = ItemFilter;
        }

        /// <summary>
        /// Gets the row range grouper.
        /// </summary>
        public IRowRangeGrouper RowRangeGrouper { get; }

        public bool IsEnabled { get; set; } = true;

        public event EventHandler<Key16> SelectionChanged
        {
            add { this.selectionChangedWeakEvent.Add(value); }
            remove { this.selectionChangedWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Gets the group head item.
        /// </summary>
        public ITableItemRowRangeMarkViewModel GroupItem { get; }

        /// <summary>
        /// Gets the list collection view.
        /// </summary>
        public ListCollectionView ListCollectionView { get; }

        /// <summary>
        /// Gets the selectable items of the group.
        /// </summary>
        public ObservableCollection<ITableItemRowRangeMarkViewModel> PossibleItems { get; }

        /// <summary>
        /// Reflects the filtered view, not PossibleItems, so it turns false when the filter rejects
        /// every item.
        /// </summary>
        public bool HasItems => !this.ListCollectionView.IsEmpty;

        private readonly WeakEvent selectionChangedWeakEvent = new WeakEvent();

        private Key16 selectedRowRangeMark;

        /// <summary>
        /// Gets or sets the selected row range mark.
        /// </summary>
        public Key16 SelectedRowRangeMark
        {
            get
            {
                return this.selectedRowRangeMark;
            }

            set
            {
                // Setting an equal key does nothing. Otherwise the field is stored before handlers
                // run, so they read the new value, and the property notification follows.
                if (!SelectedRowRangeMark.Equals(value))
                {
                    this.selectedRowRangeMark = value;

                    FireSelectedEvent();

                    this.OnAutoPropertyChanged();
                }
            }
        }

        private void FireSelectedEvent()
        {
            this.selectionChangedWeakEvent.FireEvent(this, this.selectedRowRangeMark);
        }

        List<Key16> FilterdKeys { get; }

        internal void SetFilter(IList<Key16> keys)
        {
            this.FilterdKeys.Clear();
            this.FilterdKeys.AddRange(keys);
            this.ListCollectionView.Refresh();
        }

        private bool ItemFilter(object obj)
        {
            if (obj is ITableItemRowRangeMarkViewModel itm)
            {
                // Items whose key value is zero pass regardless of FilterdKeys and the grouper.
                if (itm.Key.Key == 0x00)
                    return true;

                // Any other item needs its key in FilterdKeys and a non-null grouper reporting the
                // key as used. Everything else is hidden, including objects of other types.
                if (FilterdKeys.Contains(itm.Key) && this.RowRangeGrouper != null)
                {
                    return this.RowRangeGrouper.IsUsed(itm.Key);
                }
            }

            return false;
        }

        public IEnumerator<ITableItemRowRangeMarkViewModel> GetEnumerator()
        {
            // Enumeration walks PossibleItems in insertion order, unfiltered and unsorted, unlike
            // ListCollectionView.
            return this.PossibleItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
