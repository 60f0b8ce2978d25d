using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Stitch length Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefStitchLength : ITableRefParameterBase<ITableItemRefStitchLength>
    {
        /// <summary>
        /// Gets the next free NP index in the table.
        /// </summary>
        /// <returns>The next free NP index in the table, or null if no more NP index is free.</returns>
        ushort? GetNextFreeNPIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific stitch length item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemStitchLengthType itemType);
    }

    #endregion Interfaces
}
