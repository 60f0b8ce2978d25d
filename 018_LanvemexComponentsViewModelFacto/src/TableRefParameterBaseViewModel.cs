/*
 * A table view model for parameter tables that also keeps a reference to the table presenter view
 * model it belongs to. Otherwise it takes the item tracking and key handling from
 * TableRefBaseViewModel unchanged.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract class TableRefParameterBaseViewModel<TDataTable, TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel> :
        TableRefBaseViewModel<TDataTable, TDataTableItem, TItemViewModel>,
        ITableRefParameterBaseViewModel<TDataTable, TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel>
        where TDataTable : ITableRefBase<TDataTableItem>
        where TDataTableItem : ITableItemRefParameterBase
        where TItemViewModel : ITableItemRefParameterBaseViewModel<TDataTableItem, TNodeViewModel, TDataNode>
        where TDataNode : ITableItemRefNodeBase
        where TNodeViewModel : ITableItemNodeBaseViewModel<TDataNode>
    {
        public ITablePresenterViewModel ParentViewModel
        {
            get;
            protected set;
        }
        /// <summary>
        /// The constructor takes the concrete presenter type, while the property exposes only its
        /// interface. Subclasses can still replace it through the protected setter.
        /// </summary>
        protected TableRefParameterBaseViewModel(TablePresenterViewModel tablePresenterViewModel, TDataTable table)
            : base(table)
        {
            ParentViewModel = tablePresenterViewModel;
        }

    }
}
