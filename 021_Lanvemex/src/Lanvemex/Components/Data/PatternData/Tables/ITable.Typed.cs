using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Access to table for read and also for write in undo/redo
    /// </summary>
    /// <typeparam name="TRead">Type of readable table items</typeparam>
    /// <typeparam name="TWrite">Type of writable table items</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
    [SuppressMessage("ReSharper", "InheritdocConsiderUsage")]
    [SuppressMessage("ReSharper", "UsedImplicitlyAttribute")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ITable<out TRead, TWrite> : ITable, IEnumerable<TRead>, IEnumerable where TWrite : ITableItemBaseRw
    {
        /// <summary>
        /// Directly create a table item with dimension associated to table
        /// </summary>
        /// <returns>The new Item</returns>
        TWrite CreateItem();

        /// <summary>
        /// Gets a Item with the specified key.
        /// </summary>
        /// <param name="key">The key of the Item to get.</param>
        /// <returns>The Item with the specified key.</returns>
        TRead Get(Key16 key);

        /// <summary>
        /// Gets a writable copy with the specified key.
        /// This is used for the write access to item data.
        /// The change will be enqueued with interface Set and processed by AccessModifyingCollection
        /// </summary>
        /// <param name="key">The key of the Item to get.</param>
        /// <returns>The Item with the specified key.</returns>
        TWrite GetCopy(Key16 key);

        /// <summary>
        /// Gets a Item with a specified key.
        /// </summary>
        /// <param name="key">The key of the Item to get.</param>
        /// <returns>The Item with the specified key.</returns>
        TRead this[Key16 key] { get; }

        /// <summary>
        /// Set the table table item data. Create new or modify existing <see cref="ITableItemBaseRw" /> with same key.
        /// </summary>
        /// <param name="value">The value to set.</param>
        void Set(ITableItemBaseRw value);

        /// <summary>
        /// Set the table table item data. Create new or modify existing item with same key.
        /// </summary>
        /// <param name="value">The value to set.</param>
        void Set(TWrite value);
    }
}
