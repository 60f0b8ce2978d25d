/*
 * Builds one selectable group for each main index of a knitting element's row range mark table and
 * keeps the selected key of each group in SelectedRowRangeMarksKeys. Setting KnittingElementData
 * fetches a grouper, groups the element, resolves the table and its view model, then rebuilds the
 * groups, or clears them when there is no table. Choosing a key in a group item narrows the other
 * groups to the sub keys available for it. Each rebuild or effective selection change fires
 * Changed, and InitializeRowRangeMarks applies stored keys while the selection handler is muted.
 */
#region

using System;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Business;

#endregion

namespace Lanvemex.Components.UI.UserControls
{
    internal class RowRangeMarkSelectionViewModel : BindingBase, ICleanup
    {
        /// <summary>
        /// True while InitializeRowRangeMarks assigns selections, so OnItemSelectionChanged ignores
        /// the events those assignments raise.
        /// </summary>
        private bool isInIntit;
        private IKnittingElementData knittingElementData;
        private IRowRangeGrouper rowRangeGrouper;
        private ITableRefRowRangeMark rowRangeMarkTable;
        private ITableRowRangeMarkViewModel tableRowRangeMarkViewModel;
        private readonly WeakEvent somethingChangedWeakEvent = new WeakEvent();

        public ObservableCollection<RowRangeMarkGroupViewModel> RowRangeMarks { get; } = new ObservableCollection<RowRangeMarkGroupViewModel>();

        public RowRangeMarkSelectionViewModel()
        {
            if (this.rowRangeGrouper != null && this.RowRangeMarkTable != null)
            {
                this.CreateRowRangeItems();
            }
        }

        public IKnittingElementData KnittingElementData
        {
            get { return this.knittingElementData; }
            set
            {
                this.knittingElementData = value;
                // A new grouper is fetched from the container on every assignment and fed the new
                // element before the table lookup.
                this.rowRangeGrouper = DependencyInjectionFactory.GetInstance<IRowRangeGrouper>();
                this.rowRangeGrouper.CreateRowRangeGroups(value);
                // The table property rebuilds the table view model only when the table instance
                // differs.
                this.RowRangeMarkTable = value.Tables.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark);
                if (this.rowRangeGrouper != null && this.RowRangeMarkTable != null)
                {
                    this.CreateRowRangeItems();
                    return;
                }

                // Without a table, the old groups are unsubscribed and removed so that no stale
                // marks remain.
                this.RowRangeMarks.ForEach(itm => itm.SelectionChanged -= this.OnItemSelectionChanged);
                this.RowRangeMarks.Clear();
            }
        }

        internal event EventHandler Changed
        {
            add => this.somethingChangedWeakEvent.Add(value);
            remove => this.somethingChangedWeakEvent.Remove(value);
        }

        public ITableRefRowRangeMark RowRangeMarkTable
        {
            get { return this.rowRangeMarkTable; }
            set
            {
                if (this.RowRangeMarkTable != value)
                {
                    this.rowRangeMarkTable = value;
                    this.tableRowRangeMarkViewModel = ViewModel.Factory.GetRowRangeMarkViewModel(value);
                }
            }
        }

        public Key16[] SelectedRowRangeMarksKeys { get; set; }

        public void Cleanup()
        {
            this.RowRangeMarks.ForEach(itm => itm.SelectionChanged -= this.OnItemSelectionChanged);
            this.RowRangeMarks.Clear();
        }

        public void InitializeRowRangeMarks(IList<Key16> rowRangeMarkKeys)
        {
            this.isInIntit = true;
            // Every stored key is compared with every group by main number. A group takes each
            // matching key, so with several matches the last one in the list wins, and groups with
            // no match keep their current selection.
            foreach (var rowRangeMarkItem in this.RowRangeMarks)
            {
                foreach (var rowRangeKey in rowRangeMarkKeys)
                {
                    var mainKey = rowRangeKey.GetRowRangeMarkMainNumber();
                    var mainIndexKey = rowRangeMarkItem.GroupItem.MainIndex;
                    if (mainKey == mainIndexKey)
                    {
                        rowRangeMarkItem.SelectedRowRangeMark = rowRangeKey;
                    }
                }
            }
            this.isInIntit = false;
            // Computed once here, in group order, because the muted handler did not update the
            // keys.
            this.SelectedRowRangeMarksKeys = this.RowRangeMarks.Select(itm => itm.SelectedRowRangeMark).ToArray();
        }

        private void CreateRowRangeItems()
        {
            // Old groups are unsubscribed before they are cleared so they no longer call back into
            // this view model.
            this.RowRangeMarks.ForEach(itm => itm.SelectionChanged -= this.OnItemSelectionChanged);
            this.RowRangeMarks.Clear();

            if (this.rowRangeGrouper.HasEntries)
            {
                // Table rows are grouped by MainIndex. A group is created only when it has a head
                // row and at least one item row, and the group view model receives all rows of
                // that index.
                foreach (var rowRangeGroup in this.tableRowRangeMarkViewModel.Items.GroupBy(itm => itm.MainIndex))
                {
                    var mainGroupItem = rowRangeGroup.FirstOrDefault(itm => itm.IsGroupHeadValue);
                    var groupItems = rowRangeGroup.Where(itm => itm.IsGroupItemValue);
                    if (mainGroupItem != null && groupItems.Any())
                    {
                        var groupItem = new RowRangeMarkGroupViewModel(this.rowRangeGrouper, rowRangeGroup.ToList());
                        groupItem.SelectionChanged += this.OnItemSelectionChanged;
                        this.RowRangeMarks.Add(groupItem);
                    }
                }

            }
            // Applies each group's own current selection again, which refreshes
            // SelectedRowRangeMarksKeys, then fires Changed even when no group was created.
            this.InitializeRowRangeMarks(this.RowRangeMarks.Select(itm => itm.SelectedRowRangeMark).ToList());

            this.somethingChangedWeakEvent.FireEvent(this, EventArgs.Empty);
        }

        private void OnItemSelectionChanged(object sender, Key16 key)
        {
            if (this.isInIntit)
            {
                return;
            }

            // Only a change in a group whose item type is GroupItem filters the others. The
            // available sub keys plus Key16.Empty are applied to every other group, and a null
            // list leaves the filters as they are.
            if (sender is RowRangeMarkGroupViewModel groupChanged && groupChanged.GroupItem.ItemType == TableItemRowRangeMarkType.GroupItem)
            {
                var availableSubKeys = this.rowRangeGrouper.GetAvailableSubKeys(key);
                if (availableSubKeys != null)
                {
                    var availableSubKeyList = availableSubKeys.ToList();
                    availableSubKeyList.Add(Key16.Empty);
                    foreach (var item in this.RowRangeMarks)
                    {
                        if (item != groupChanged)
                        {
                            item.SetFilter(availableSubKeyList);
                        }
                    }
                }
            }
            // Outside initialization, the keys are recomputed and Changed is fired for every
            // change, whether or not filtering took place.
            this.SelectedRowRangeMarksKeys = this.RowRangeMarks.Select(itm => itm.SelectedRowRangeMark).ToArray();
            this.somethingChangedWeakEvent.FireEvent(this, EventArgs.Empty);
        }
    }
}
