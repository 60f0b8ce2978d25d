using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Descent main Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefTakeDownMain : ITableRefParameterBase<ITableItemRefTakeDownMain>
    {
        /// <summary>
        /// Gets the next free WMF index in the table.
        /// </summary>
        /// <returns>The next free WMF index in the table, or null if no more WMF index is free.</returns>
        ushort? GetNextFreeWMFIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific descent main item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemTakeDownMainType itemType);
    }

    #endregion Interfaces
}
