using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Carriage speed Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefCarriageSpeed : ITableRefParameterBase<ITableItemRefCarriageSpeed>
    {
        /// <summary>
        /// Gets the next free MSEC index in the table.
        /// </summary>
        /// <returns>The next free MSEC index in the table, or null if no more MSEC index is free.</returns>
        ushort? GetNextFreeMSECIndex();

        /// <summary>
        /// Gets the next free sort index in the table for a specific carriage speed item type.
        /// </summary>
        /// <param name="itemType">The table item type.</param>
        /// <returns>The next free index in the table.</returns>
        ushort GetNextSortIndexByType(TableItemCarriageSpeedType itemType);

        #region Properties

        /// <summary>
        /// Carriage speed item for MSEC0
        /// </summary>
        [NotNull]
        ITableItemRefCarriageSpeed MSEC0 { get; }

        /// <summary>
        /// Carriage speed item for MSEC1
        /// </summary>
        [NotNull]
        ITableItemRefCarriageSpeed MSEC1 { get; }

        #endregion Properties
    }

    #endregion Interfaces
}
