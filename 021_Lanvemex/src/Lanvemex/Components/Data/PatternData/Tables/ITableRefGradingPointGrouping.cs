namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// GradingPointGrouping Collection
    /// </summary>
    public interface ITableRefGradingPointGrouping : ITableRefBase<ITableItemRefGradingPointGrouping>
    {
        /// <summary>
        /// Returns the next free Main Key in the table.
        /// </summary>
        /// <returns>The next free Main Key in the table.</returns>
        Key16 GetNextFreeMainKey();
    }

    #endregion Interfaces
}
