using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// 2nd stitch length Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefStitchLengthSecond : ITableRefParameterBase<ITableItemRefStitchLengthSecond>
    {
        /// <summary>
        /// Gets the next free NPS index in the table.
        /// </summary>
        /// <returns>The next free NPS index in the table, or null if no more NPS index is free.</returns>
        ushort? GetNextFreeNPSIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific stitch length item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemStitchLengthSecondType itemType);
    }

    #endregion Interfaces
}
