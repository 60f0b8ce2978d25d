namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Parameter table collection.
    /// </summary>
    public interface ITableRefParameterBase : ITableRefBase
    {
        /// <summary>
        /// Returns the next free Key in the table.
        /// </summary>
        /// <returns>The next free Key in the table.</returns>
        Key16 GetNextFreeKey();
    }

    /// <summary>
    /// Parameter table collection of items of type T.
    /// </summary>
    public interface ITableRefParameterBase<T> : ITableRefParameterBase, ITableRefBase<T> where T : ITableItemRefBase
    {
    }
}
