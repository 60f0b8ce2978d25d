using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Reclaiming Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefReclaiming : ITableRefParameterBase<ITableItemRefReclaiming>
    {
        /// <summary>
        /// Gets the next free PNP index in the table.
        /// </summary>
        /// <returns>The next free PNP index in the table, or null if no more PNP index is free.</returns>
        ushort? GetNextFreePNPIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific reclaiming item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemReclaimingType itemType);
    }

    #endregion Interfaces
}
