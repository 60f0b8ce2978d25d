using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Interface for Table collection
    /// <remarks>
    /// Sub-Data Change to Main-Data (reference): all main data used here have reference types in some WPF controls context:
    /// Configuration, ExternalPal, WorkspaceSetups, Settings, Orders, Styles. SetupTableData.
    /// This affects also the NotifyPropertyChanged calls and data-binding.
    /// </remarks>
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
    [SuppressMessage("ReSharper", "InheritdocConsiderUsage")]
    [SuppressMessage("ReSharper", "UsedImplicitlyAttribute")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefBase : IEnumerable, IDataContractRef, ILanvemexCloneable<ITableRefBase>, IModifyEnqueue
    {
        #region Properties

        /// <summary>
        /// Occurs when an item was added to or removed from the table; the first argument is the
        /// <see cref="TableChangeType"/>, the second the item.
        /// </summary>
        event EventHandler<EventArgs<Enum, ITableItemRefBase>> TableCollectionChanged;

        /// <summary>
        /// Kind of Table.
        /// </summary>
        TableKind Kind { get; }

        /// <summary>
        /// Gets the table's table data presenter tree view.
        /// </summary>
        [CanBeNull]
        ITableDataPresenter Presenter { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Create a new Item matching the type of the collection
        /// </summary>
        /// <returns>A new Item</returns>
        [ThreadSafe]
        [NotNull]
        ITableItemRefBase CreateItemFromBase();

        /// <summary>
        /// Gets the item with the specified key of the table.
        /// </summary>
        /// <param name="key">The key of the reference.</param>
        /// <returns>The item.</returns>
        [ThreadSafe]
        [NotNull]
        ITableItemRefBase this[Key16 key] { get; }

        /// <summary>
        /// Gets the keys of the table.
        /// </summary>
        [ThreadSafe]
        Key16[] Keys { get; }

        /// <summary>
        /// Determines whether the reference table contains a specific reference by key.
        /// </summary>
        /// <param name="key">The key of the Item to find.</param>
        /// <returns>
        /// true if Item is found in the reference table; otherwise, false.
        /// </returns>
        [ThreadSafe]
        bool ContainsKey(Key16 key);

        /// <summary>
        /// Adds an Item to the reference table.
        /// </summary>
        /// <param name="item">The Item to be added to the reference table</param>
        /// <returns>Success: true, value added</returns>
        [ThreadSafe]
        bool Add([NotNull] ITableItemRefBase item);

        /// <summary>
        /// Removes a Item from the reference table.
        /// </summary>
        /// <param name="key">The key of the Item to remove.</param>
        /// <returns>Success: true, value removed</returns>
        [ThreadSafe]
        bool Remove(Key16 key);

        /// <summary>
        /// Gets the number of Items contained in the reference table.
        /// </summary>
        [ThreadSafe]
        int Count { get; }

        #endregion Methods
    }

    /// <summary>
    /// Interface for Typesafe Table collection.
    /// </summary>
    /// <typeparam name="T">Type of table reference items</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
    [SuppressMessage("ReSharper", "InheritdocConsiderUsage")]
    [SuppressMessage("ReSharper", "UsedImplicitlyAttribute")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefBase<T> : ITableRefBase, IEnumerable<T> where T : ITableItemRefBase
    {
        #region Methods

        /// <summary>
        /// Create a new Item
        /// </summary>
        /// <returns>A new Item</returns>
        [NotNull]
        T CreateItem();

        /// <summary>
        /// Create a new Item with the specific key
        /// </summary>
        /// <returns>A new Item</returns>
        [NotNull]
        T CreateItem(Key16 key);

        /// <summary>
        /// Gets the Item with the specified key of the table.
        /// </summary>
        /// <param name="key">The key of the reference.</param>
        /// <returns>The Item.</returns>
        [NotNull]
        T this[Key16 key] { get; }

        /// <summary>
        /// Adds an Item to the reference table.
        /// </summary>
        /// <param name="item">The Item to be added to the reference table</param>
        /// <returns>Success: true, value added</returns>
        bool Add([NotNull] T item);

        /// <summary>
        /// Removes a Item from the reference table.
        /// </summary>
        /// <param name="item">The Item to remove from the reference table.</param>
        /// <returns>Success: true, value removed</returns>
        bool Remove([NotNull] T item);

        /// <summary>
        /// Determines whether the reference table contains a specific reference by item.
        /// </summary>
        /// <param name="item">The Item to find.</param>
        /// <returns>
        /// true if Item is found in the reference table; otherwise, false.
        /// </returns>
        bool Contains([NotNull] T item);

        #endregion Public Methods
    }

    #endregion Interfaces
}
