namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Row SINTRAL Function Call collection.
    /// </summary>
    public interface ITableRefRowSintralFunctionCall : ITableRefBase<ITableItemRefRowSintralFunctionCall>
    {
        /// <summary>
        /// Gets the next free key.
        /// </summary>
        /// <returns>The next free key.</returns>
        Key16 GetNextFreeKey();
    }

    #endregion Interfaces
}
