using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefSintralPrint"/> Schicht. </summary>
    public interface ITableItemSintralPrintViewModel : ITableItemRefBaseViewModel<ITableItemRefSintralPrint>
    {
        /// <summary> Kommando String eingeben. </summary>
        [NotNull]
        string Command { get; set; }

        /// <summary> Beschreibung für den Anwender. </summary>
        [NotNull]
        string Description { get; set; }

        /// <summary> Art der Ausführung. </summary>
        SintralExecutionDefinitionType ExecutionDefinition { get; set; }

        /// <summary> ViewModel zu ExecutionDefinition. </summary>
        ISintralExecutionDefinitionTypeItemViewModel ExecutionDefinitionViewModel { get; }

        /// <summary> Eingabe der Anweisung </summary>
        [NotNull]
        string Instruction { get; set; }

        /// <summary> Favoriten sind von besonderer Wichtigkeit und stehen direkt zur Verfügung. </summary>
        bool IsFavorite { get; set; }

        /// <summary> Gibt an, dass man diese Zeile überschreiben kann. </summary>
        bool IsOverwritable { get; set; }

        /// <summary> Farbe. </summary>
        [NotNull]
        DataColor ItemColor { get; set; }

        /// <summary> Sortierung der Listeneinträge. </summary>
        ushort SortIndex { get; set; }

        /// <summary> Event auf Änderung der Eigenschaften SintralPrint </summary>
        event System.EventHandler<System.EventArgs<TableItemRefSintralPrintProperties>> ItemChanged;
    }
}
