using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// YPI Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefYpi : ITableRefParameterBase<ITableItemRefYpi>
    {
        /// <summary>
        /// Returns the Q item of the collection
        /// </summary>
        [NotNull]
        ITableItemRefYpi Q { get; }

        /// <summary>
        /// Gets the next free YPI index in the table.
        /// </summary>
        /// <returns>The next free YPI index in the table, or null if no more YPI index is free.</returns>
        ushort? GetNextFreeYpiIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific YPI item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemYpiType itemType);
    }

    #endregion Interfaces
}
