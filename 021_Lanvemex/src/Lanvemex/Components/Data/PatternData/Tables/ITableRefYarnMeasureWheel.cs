namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// YarnMeasureWheel Collection
    /// </summary>
    /// <remarks>
    /// Has no sub data that are references to other main-data. No child setups are allowed.
    /// </remarks>
    public interface ITableRefYarnMeasureWheel : ITableRefBase<ITableItemRefYarnMeasureWheel>
    {
        /// <summary>
        /// Returns the next free Key in the table.
        /// </summary>
        /// <returns>The next free Key in the table.</returns>
        Key16 GetNextFreeKey();
    }
}
