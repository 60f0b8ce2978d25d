namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Yarn Collection
    /// </summary>
    /// <remarks>
    /// Has sub-data that are references to other main-data. Yes child setups are allowed.
    /// </remarks>
    public interface ITableRefYarn : ITableRefBase<ITableItemRefYarn>
    {
        /// <summary>
        /// Returns the next free Key in the table.
        /// </summary>
        /// <returns>The next free Key in the table.</returns>
        Key16 GetNextFreeKey();
    }
}
