namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Grading point Collection
    /// </summary>
    public interface ITableRefGradingPoint : ITableRefBase<ITableItemRefGradingPoint>
    {
        /// <summary>
        /// Returns the next free Main Key in the table.
        /// </summary>
        /// <returns>The next free Main Key in the table.</returns>
        Key16 GetNextFreeMainKey();
    }

    #endregion Interfaces
}
