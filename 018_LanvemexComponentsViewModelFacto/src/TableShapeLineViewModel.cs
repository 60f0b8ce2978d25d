/*
 * Builds view models for the shape-line rows of a data table and pairs each sub line with the main
 * line that has the same MainIndex. The constructor wraps every non-sub item before any sub item.
 * When an item is added later, the link is made from whichever side arrives second. On removal, a
 * sub line is detached from its main line before the base removal runs.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableShapeLineViewModel : TableRefBaseViewModel<ITableRefShapeLine, ITableItemRefShapeLine, ITableItemShapeLineViewModel>, ITableShapeLineViewModel
    {
        public TableShapeLineViewModel(SingleShapeViewModel parentViewModel, ITableShapeMarkViewModel tableShapeMarkViewModel,
            ITableRefShapeLine table)
            : base(table)
        {
            ParentViewModel = parentViewModel;
            TableShapeMarkViewModel = tableShapeMarkViewModel;
            // Non-sub items are added first, so each sub item added in the second loop can already
            // find its main line through GetMainLine.
            foreach (var item in DataTable.Where(itm => !itm.IsSubItem))
            {
                OnItemAdded(item);
            }
            foreach (var item in DataTable.Where(itm => itm.IsSubItem))
            {
                OnItemAdded(item);
            }
        }
        public SingleShapeViewModel ParentViewModel { get; }
        public ITableShapeMarkViewModel TableShapeMarkViewModel { get; set; }
        protected IEnumerable<TableItemShapeLineViewModel> MyItems { get { return InternalItems.OfType<TableItemShapeLineViewModel>(); } }

        /// <summary>
        /// Returns null when no main line with that MainIndex has been wrapped yet.
        /// </summary>
        internal TableItemShapeLineViewModel GetMainLine(TableItemShapeLineViewModel subLineTableItem)
        {
            return MyItems.FirstOrDefault(itm => itm.IsMainLine && itm.MainIndex == subLineTableItem.MainIndex);
        }
        protected sealed override ITableItemShapeLineViewModel OnItemAdded(ITableItemRefShapeLine item)
        {
            // A data item that is already wrapped is skipped and null is returned, so a duplicate
            // add creates no second view model.
            if(MyItems.All(itm => itm.DataItem != item))
            {
                var _item = new TableItemShapeLineViewModel(this, item);
                Factory.AddSyncToUiThread(InternalItems, _item);
                if (_item.IsSubLine)
                {
                    var main = GetMainLine(_item);
                    if (main != null)
                        main.UpdateSubLineItems(TableChangeType.Added, _item);
                }
                else
                {
                    // A main line that arrives after its sub lines collects them here: for
                    // example, existing sub lines with MainIndex 3 are attached to a new main line
                    // with MainIndex 3.
                    foreach (var s in MyItems.Where(itm => itm.IsSubLine && itm.MainIndex == item.MainIndex))
                    {
                        _item.UpdateSubLineItems(TableChangeType.Added, s);
                    }
                }
                return _item;
            }
            return null;
        }
        protected override void OnItemRemoved(ITableItemRefBase item)
        {
            // Items not found here are only passed on to the base removal.
            var i = MyItems.FirstOrDefault(itm => itm.DataItem == item);
            if (i != null)
            {
                if (i.IsSubLine)
                {
                    var main = GetMainLine(i);
                    if (main != null)
                        main.UpdateSubLineItems(TableChangeType.Removed, i);
                }
            }
            base.OnItemRemoved(item);
        }
        protected override void SetBaseInformation()
        {
            // The display name comes from the translation table, not from the data.
            DisplayName = Translation["ViewModelFactory_ShapeLine"].ToString();
        }

        /// <summary>
        /// The lines of the shape's outer border: those of its base element.
        /// </summary>
        public IEnumerable<ITableItemShapeLineViewModel> PerimeterShapeLines => Items.Where(line => line.ShapeElementViewModel?.ShapeElementType == Lanvemex.Components.Data.PatternData.Shape.ShapeElementType.Base);
    }
}
