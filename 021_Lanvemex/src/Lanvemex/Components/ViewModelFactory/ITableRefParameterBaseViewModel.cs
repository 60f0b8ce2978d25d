using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel basierend auf <see cref="ITableItemRefParameterBase"/> </summary>
    /// <typeparam name="TDataTable"> Tabellendatenklasse </typeparam>
    /// <typeparam name="TDataTableItem"> Tabellenelementdatenklasse ( <see cref="ITableItemRefParameterBase"/> ) </typeparam>
    /// <typeparam name="TItemViewModel"> Entsprechendes ViewModel zu <typeparamref name="TDataTableItem"/>. </typeparam>
    public interface ITableRefParameterBaseViewModel<out TDataTable, TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel> : ITableRefBaseViewModel<TDataTable, TDataTableItem, TItemViewModel>
        where TDataTable : ITableRefBase<TDataTableItem>
        where TDataTableItem : ITableItemRefParameterBase
        where TItemViewModel : ITableItemRefParameterBaseViewModel<TDataTableItem, TNodeViewModel, TDataNode>
        where TDataNode : ITableItemRefNodeBase
        where TNodeViewModel : ITableItemNodeBaseViewModel<TDataNode>
    {
        #region 'Properties' section

        /// <summary> Die Ansicht der Table </summary>
        ITablePresenterViewModel ParentViewModel { get; }

        #endregion
    }
}
