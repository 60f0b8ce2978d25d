using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Dimensioning Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefDimensioning : ITableRefBase<ITableItemRefDimensioning>
    {
        /// <summary>
        /// Returns the next free Main Key in the table.
        /// A dimensioning with Value 0 could be used to remove an existing dimension definition via the measure tool.
        /// </summary>
        /// <returns>The next free Main Key in the table.</returns>
        Key16 GetNextFreeMainKey();
    }

    #endregion Interfaces
}
