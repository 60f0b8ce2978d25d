namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Control dimensioning Collection
    /// </summary>
    public interface ITableRefControlDimensioning : ITableRefBase<ITableItemRefControlDimensioning>
    {
        /// <summary>
        /// Returns the next free Main Key in the table.
        /// </summary>
        /// <returns>The next free Main Key in the table.</returns>
        Key16 GetNextFreeMainKey();
    }

    #endregion Interfaces
}
