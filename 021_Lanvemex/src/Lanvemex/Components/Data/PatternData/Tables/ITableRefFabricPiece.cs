namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Single shapes Collection
    /// </summary>
    public interface ITableRefFabricPiece : ITableRefBase<ITableItemRefFabricPiece>
    {
        /// <summary>
        /// Returns the next free Main Key in the table.
        /// </summary>
        /// <returns>The next free key in the table.</returns>
        Key16 GetNextFreeMainKey();
    }
}
