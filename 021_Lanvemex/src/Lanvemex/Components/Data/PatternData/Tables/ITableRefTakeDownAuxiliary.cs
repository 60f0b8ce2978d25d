using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Descent auxiliary Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefTakeDownAuxiliary : ITableRefParameterBase<ITableItemRefTakeDownAuxiliary>
    {
        /// <summary>
        /// Gets the next free WPF index in the table.
        /// </summary>
        /// <returns>The next free WPF index in the table, or null if no more WPF index is free.</returns>
        ushort? GetNextFreeWPFIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific descent auxiliary item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemTakeDownAuxiliaryType itemType);
    }

    #endregion Interfaces
}
