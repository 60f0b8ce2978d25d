using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Cycle Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefCycle : ITableRefParameterBase<ITableItemRefCycle>
    {
        /// <summary>
        /// Gets the next free RS index in the table.
        /// </summary>
        /// <returns>The next free RS index in the table, or null if no more RS index is free.</returns>
        ushort? GetNextFreeRSIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific cycle item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemCycleType itemType);
    }

    #endregion Interfaces
}
