/*
 * Builds and holds one view model per shape mark table item of a single shape. The constructor
 * stores the parent and then feeds every existing table item through OnItemAdded, which wraps only
 * data items that are not yet wrapped and adds them through Factory.AddSyncToUiThread.
 */
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableShapeMarkViewModel :
                    TableRefBaseViewModel<ITableRefShapeMark, ITableItemRefShapeMark, ITableItemShapeMarkViewModel>,
                    ITableShapeMarkViewModel
    {
        public TableShapeMarkViewModel(SingleShapeViewModel parentViewModel, ITableRefShapeMark table)
               : base(table)
        {
            // Set before the loop, so it is already in place when the item view models are
            // created.
            ParentViewModel = parentViewModel;
            foreach (ITableItemRefShapeMark item in DataTable)
            {
                OnItemAdded(item);
            }
        }

        public SingleShapeViewModel ParentViewModel { get; }


        protected sealed override ITableItemShapeMarkViewModel OnItemAdded(ITableItemRefShapeMark item)
        {
            // A data item that is already wrapped gets no second view model, and the method
            // returns null.
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var tableItemViewModelShapMark = new TableItemShapeMarkViewModel(this, item);
                Factory.AddSyncToUiThread(InternalItems, tableItemViewModelShapMark);
                return tableItemViewModelShapMark;
            }
            return null;
        }


        protected override void SetBaseInformation()
        {
            DisplayName = Translation["ShapeMarkLineVectorTelrozo_ShapeMarkLinePoint"].ToString();
        }

    }
}
