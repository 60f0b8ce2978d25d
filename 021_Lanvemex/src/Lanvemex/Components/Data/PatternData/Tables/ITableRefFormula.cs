using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Formula Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefFormula : ITableRefBase<ITableItemRefFormula>
    {
        /// <summary>
        /// Returns the next free Main Key in the table.
        /// </summary>
        /// <returns>The next free Main Key in the table.</returns>
        Key16 GetNextFreeMainKey();
    }

    #endregion Interfaces
}
