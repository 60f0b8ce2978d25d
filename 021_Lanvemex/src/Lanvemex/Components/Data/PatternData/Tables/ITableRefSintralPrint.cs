using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// SINTRAL Function Print-Out Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefSintralPrint : ITableRefBase<ITableItemRefSintralPrint>
    {
        /// <summary>
        /// Returns the next free Key in the table.
        /// </summary>
        /// <returns>The next free Key in the table.</returns>
        Key16 GetNextFreeKey();

        /// <summary>
        /// Gets the next free sort index across all SINTRAL print out items.
        /// </summary>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndex();
    }

    #endregion Interfaces
}
