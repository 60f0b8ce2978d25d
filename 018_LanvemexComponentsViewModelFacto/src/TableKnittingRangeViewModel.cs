using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// This ViewModel class represents the KnittingRange containing a set of KnittingRange.
    /// </summary>
    public class
        TableKnittingRangeViewModel : TableRefBaseViewModel<ITableRefKnittingRange, ITableItemRefKnittingRange,
            ITableItemKnittingRangeViewModel>, ITableKnittingRangeViewModel
    {

        /// <summary>
        /// Raised on every assign or remove of a placement in the lookup.
        /// </summary>
        private readonly UiWeakEvent knittingRangePlacementCollectionChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Dictionary Knittingrange.Key = List of Placement
        /// </summary>
        private readonly Dictionary<Key16, List<IKnittingRangePlacementDataViewModel>> lookupDictionary = new Dictionary<Key16, List<IKnittingRangePlacementDataViewModel>>();

        /// <summary>
        /// Initializes a new instance of the TableKnittingRangeViewModel class.
        /// </summary>
        /// <param name="parentViewModel">The parent ViewModel containing this ViewModel.</param>
        /// <param name="table">The DataModel of the KnittingRange table.</param>
        public TableKnittingRangeViewModel(GradingDataViewModel parentViewModel, ITableRefKnittingRange table)
            : base(table)
        {
            this.ParentViewModel = parentViewModel;
            // Main entries (sub number 0) are wrapped first, so GetMainItem finds the main entry
            // for each sub entry added in the second pass.
            foreach (var item in this.DataTable)
            {
                ushort main, sub;
                item.Key.GetKnittingRangeTypeMainAndSubNumber(out main, out sub);
                if (sub == 0)
                {
                    this.OnItemAdded(item);
                }
            }
            // This second pass adds sub entries only after all main entries exist.
            foreach (var item in this.DataTable)
            {
                ushort main, sub;
                item.Key.GetKnittingRangeTypeMainAndSubNumber(out main, out sub);
                if (sub != 0)
                {
                    this.OnItemAdded(item);
                }
            }
        }




        /// <summary>
        /// Event is raised when the collection of knitting range placements has changed.
        /// </summary>
        public event System.EventHandler<System.EventArgs> KnittingRangePlacementCollectionChanged
        {
            add { this.knittingRangePlacementCollectionChangedUiWeakEvent.Add(value); }
            remove { this.knittingRangePlacementCollectionChangedUiWeakEvent.Remove(value); }
        }
        /// <summary>
        /// Gets the parent ViewModel containing this ViewModel.
        /// </summary>
        public GradingDataViewModel ParentViewModel { get; }

        /// <summary>
        /// Gets the list of all ITableItemKnittingRangeViewModels.
        /// </summary>
        protected IEnumerable<TableItemKnittingRangeViewModel> MyItems
        {
            get { return this.InternalItems.OfType<TableItemKnittingRangeViewModel>(); }
        }

        /// <summary>
        /// Assigns the placement to the knitting range with the specified key, removing it from any other knitting range.
        /// </summary>
        /// <param name="knittingRangeKey">Key of the knitting range.</param>
        /// <param name="knittingRangePlacementDataViewModel">The placement to assign.</param>
        internal void AddOrUpdateLookupEntry(Key16 knittingRangeKey,
            IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel)
        {
            // Removes the placement from any earlier range first, so it is never listed twice;
            // emptied lists remain in the dictionary.
            foreach (var lookupDictionaryItem in this.lookupDictionary)
            {
                if (lookupDictionaryItem.Value.Contains(knittingRangePlacementDataViewModel))
                {
                    lookupDictionaryItem.Value.Remove(knittingRangePlacementDataViewModel);
                }
            }

            if (!this.lookupDictionary.ContainsKey(knittingRangeKey))
            {
                this.lookupDictionary.Add(knittingRangeKey, new List<IKnittingRangePlacementDataViewModel>());
            }

            this.lookupDictionary[knittingRangeKey].Add(knittingRangePlacementDataViewModel);
            this.knittingRangePlacementCollectionChangedUiWeakEvent.FireEvent(this, EventArgs.Empty);
        }

        internal List<IKnittingRangePlacementDataViewModel> GetLookupEntry(
            ITableItemKnittingRangeViewModel knittingRange)
        {
            // Returns the stored list itself, not a copy, or null when the range has no
            // placements.
            return this.lookupDictionary.ContainsKey(knittingRange.Key) ? this.lookupDictionary[knittingRange.Key] : null;
        }


        internal TableItemKnittingRangeViewModel GetMainItem(TableItemKnittingRangeViewModel subItem)
        {
            // A main entry is matched by its MainIndex; null when no main entry with that index
            // exists.
            return this.MyItems.FirstOrDefault(itm => itm.IsMainItem && itm.MainIndex == subItem.MainIndex);
        }

        /// <summary>
        /// Method to add a table entry when a new entry is added to the data table
        /// </summary>
        /// <param name="item">The data item that was added.</param>
        protected override sealed ITableItemKnittingRangeViewModel OnItemAdded(ITableItemRefKnittingRange item)
        {
            if (this.MyItems.All(itm => itm.DataItem != item))
            {
                var vm = new TableItemKnittingRangeViewModel(this, item);
                Factory.AddSyncToUiThread(this.InternalItems, vm);
                //update main item
                if (vm.IsSubItem)
                {
                    // Throws NullReferenceException if the sub entry's main entry is missing; the
                    // constructor's two passes avoid that while loading.
                    this.GetMainItem(vm).UpdateSubItems(TableChangeType.ItemAdded, vm);
                }
                return vm;
            }

            return null;
        }

        /// <summary>
        /// Method to update the main item when a sub entry is removed from the data table
        /// </summary>
        /// <param name="item">The data item that was removed.</param>
        protected override void OnItemRemoved(ITableItemRefBase item)
        {
            // The sub entry is detached from its main entry before the base class removes it.
            var subItem = this.MyItems.FirstOrDefault(itm => itm.DataItem == item);
            if (subItem != null)
            {
                if (subItem.IsSubItem)
                {
                    this.GetMainItem(subItem)?.UpdateSubItems(TableChangeType.ItemRemoved, subItem);
                }
            }
            base.OnItemRemoved(item);
        }

        internal void RemoveLookupEntry(Key16 knittingRangeKey,
            IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel)
        {
            // Drops the key once its list is empty, so GetLookupEntry then returns null.
            if (this.lookupDictionary.ContainsKey(knittingRangeKey))
            {
                var lookupDictionaryItem = this.lookupDictionary[knittingRangeKey];
                lookupDictionaryItem.Remove(knittingRangePlacementDataViewModel);
                if (lookupDictionaryItem.Count == 0)
                {
                    this.lookupDictionary.Remove(knittingRangeKey);
                }
            }
            // Also removes the placement from lists under other keys, covering a placement filed
            // under a different range.
            foreach (var lookupDictionaryItem in this.lookupDictionary)
            {
                if (lookupDictionaryItem.Value.Contains(knittingRangePlacementDataViewModel))
                {
                    lookupDictionaryItem.Value.Remove(knittingRangePlacementDataViewModel);
                }
            }
            this.knittingRangePlacementCollectionChangedUiWeakEvent.FireEvent(this, EventArgs.Empty);
        }

        protected override void SetBaseInformation()
        {
        }
    }
}
