using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel einer Datentabelle.
    ///           Macht Daten für Datensammlungen verfügbar. </summary>
    /// <typeparam name="TDataTable"> Datentabelle </typeparam>
    /// <typeparam name="TDataTableItem"> Item in der DataTable "TDataTable". </typeparam>
    /// <typeparam name="TItemViewModel"> ItemBase-ViewModel (Einer Zeile zugeordnet) </typeparam>
    public interface ITableRefBaseViewModel<out TDataTable, TDataTableItem, TItemViewModel> : ITableRefBaseViewModel 
        where TDataTable : ITableRefBase<TDataTableItem> 
        where TDataTableItem : ITableItemRefBase 
        where TItemViewModel : ITableItemRefBaseViewModel<TDataTableItem>
    {
        #region 'Properties' section

        /// <summary> Die Kollektion der Items in der Tabelle. </summary>
        ReadOnlyObservableCollection<TItemViewModel> Items { get; }

        /// <summary> Art der Tabelle. </summary>
        TableKind TableKind { get; }
        #endregion

        #region 'Methods / Functions' section

        /// <summary> Die genaue Tabelle, die dieses <see cref="ITableRefBaseViewModel{TDataTable,TDataTableItem,TItemViewModel }" /> repräsentiert. </summary>
        TDataTable DataTable { get; }

        /// <summary> Erstellt eine neue Tabelleneinheit aber ohne sie in der Tabelle zu platzieren. </summary>
        TDataTableItem CreateItem();

        /// <summary> Fügt eine Tabelleneinheit zur Tabelle hinzu. </summary>
        TItemViewModel AddItem(TDataTableItem newItem);

        /// <summary> Removes an item from the collection. </summary>
        /// <param name="itemToRemove"> Element zum Entfernen. </param>
        bool RemoveItem(TItemViewModel itemToRemove);

        #endregion
    }

    /// <summary>
    /// Non-generic base, so table view models of any item type can be handled together.
    /// </summary>
    public interface ITableRefBaseViewModel : IRepositoryBase
    {
    }
}
