namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Background images Collection
    /// </summary>
    public interface ITableRefBackgroundImage : ITableRefBase<ITableItemRefBackgroundImage>
    {
        /// <summary>
        /// Returns the next free Main Key in the table.
        /// </summary>
        /// <returns>The next free Main Key in the table.</returns>
        Key16 GetNextFreeMainKey();
    }

    #endregion Interfaces
}
