using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Table with access to item by a yarn carrier key.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes"), SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface"), SuppressMessage("ReSharper", "InheritdocConsiderUsage"), SuppressMessage("ReSharper", "InconsistentNaming")]
    public partial interface ITableYc : ITable<ITableItemYc, ITableItemYcRw>
    {
        /// <summary>
        /// Gets an item from the collection by a yarn carrier key.
        /// If the key is not parameter out of bounds will be thrown the
        /// according <see cref="ITableItemYc" /> will be returned.
        /// If no table item is available the <see cref="ITableItemYc" /> contained
        /// in the key itself will be returned. <see cref="Key16.Item" />
        /// </summary>
        /// <param name="key">The yarn carrier key.</param>
        /// <returns>The according item.</returns>
        [ThreadSafe]
        ITableItemYc this[Key16 key] { get; }

        /// <summary>
        /// Gets an item from the collection by a yarn carrier key.
        /// If the key is not parameter out of bounds will be thrown the
        /// according <see cref="ITableItemYc" /> will be returned.
        /// If no table item is available the <see cref="ITableItemYc" /> contained
        /// in the key itself will be returned. <see cref="Key16.Item" />
        /// </summary>
        /// <param name="key">The yarn carrier key.</param>
        /// <returns>The according item.</returns>
        [ThreadSafe]
        ITableItemYc Get(Key16 key);

        /// <summary>
        /// Raises the table's change event once for changes made before, and marks the owner modified.
        /// </summary>
        void ForceModify();
    }
}
