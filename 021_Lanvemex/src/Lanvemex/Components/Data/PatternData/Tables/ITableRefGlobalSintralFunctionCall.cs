using JetBrains.Annotations;
using System.Collections;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Global SINTRAL Function Call collection.
    /// </summary>
    public interface ITableRefGlobalSintralFunctionCall : ITableRefBase<ITableItemRefGlobalSintralFunctionCall>
    {
        #region Methods

        /// <summary>Returns the next free main key.</summary>
        /// <returns>The next free main key.</returns>
        Key16 GetNextFreeMainKey();

        /// <summary>
        /// Gets the next free sub key of the main key.
        /// </summary>
        /// <param name="mainKey">The main key.</param>
        /// <returns>The next free sub key.</returns>
        Key16 GetNextFreeSubKey(Key16 mainKey);

        /// <summary>
        /// Gets the function calls prepared for execution, mainly sort.
        /// </summary>
        /// <param name="groupIndex">The group index.</param>
        /// <returns>All function calls of a specified group, sorted by SortIndex.</returns>
        [NotNull]
        IEnumerable<ITableItemRefGlobalSintralFunctionCall> GetItemsByGroup(GlobalSintralGroupMainIndex groupIndex);

        #endregion Methods
    }
}
