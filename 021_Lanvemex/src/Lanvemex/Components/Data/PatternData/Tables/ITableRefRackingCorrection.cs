using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Racking correction Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefRackingCorrection : ITableRefParameterBase<ITableItemRefRackingCorrection>
    {
        /// <summary>
        /// Gets the next free VCI index in the table.
        /// </summary>
        /// <returns>The next free VCI index in the table, or null if no more VCI index is free.</returns>
        ushort? GetNextFreeVCIIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific racking correction item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemRackingCorrectionType itemType);
    }

    #endregion Interfaces
}
