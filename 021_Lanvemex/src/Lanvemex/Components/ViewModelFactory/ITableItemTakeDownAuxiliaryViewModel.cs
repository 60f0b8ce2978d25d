using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefTakeDownAuxiliary"/> Schicht. </summary>
    public interface ITableItemTakeDownAuxiliaryViewModel : ITableItemRefParameterBaseViewModel<ITableItemRefTakeDownAuxiliary, ITableItemNodeTakeDownAuxiliaryViewModel, ITableItemRefNodeTakeDownAuxiliary>
    {
        /// <summary> Art des Eintrages. </summary>
        TableItemTakeDownAuxiliaryType ItemType { get; set; }

        /// <summary> Index des Hilfsabzugs. </summary>
        ushort? WPFIndex { get; set; }

        /// <summary> Event, zum melden, dass sich die Eigenschaften geändert haben. </summary>
        event EventHandler<EventArgs<TableItemRefTakeDownAuxiliaryProperties>> ItemChanged;
    }
}
