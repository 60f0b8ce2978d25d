using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefTakeDownMain"/> Schicht. </summary>
    public interface ITableItemTakeDownMainViewModel : ITableItemRefParameterBaseViewModel<ITableItemRefTakeDownMain, ITableItemNodeTakeDownMainViewModel, ITableItemRefNodeTakeDownMain>
    {
        /// <summary> Art des Eintrages </summary>
        TableItemTakeDownMainType ItemType { get; set; }

        /// <summary> Index des Hauptabzugs </summary>
        ushort? WMFIndex { get; set; }

        /// <summary> Event, dass die Eigenschaften sich ändern. </summary>
        event EventHandler<EventArgs<TableItemRefTakeDownMainProperties>> ItemChanged;
    }
}
