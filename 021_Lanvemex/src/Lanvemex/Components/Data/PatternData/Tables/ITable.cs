using System.Collections;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for table
    /// </summary>
    public interface ITable : IEnumerable, IDataContract, ILanvemexCloneable<ITable>
    {
        /// <summary>
        /// Function updates current instances sent to the transaction.
        /// </summary>
        void UpdateTransactionClient();

        /// <summary>
        /// Resets all changes.
        /// </summary>
        void ResetChanges();

        /// <summary>
        /// Enumeration can be modified also, if a change added to undo.
        /// </summary>
        bool HasUndoAbility { get; set; }

        /// <summary>
        /// Gets the table kind.
        /// </summary>
        TableKind Kind { get; }

        /// <summary>
        /// Gets the presenter.
        /// </summary>
        ITableDataPresenter Presenter { get; }

        /// <summary>
        /// Creates a new writable item from <see cref="Kind"/> and <see cref="BaseTableItem"/>
        /// </summary>
        /// <returns>The writable item</returns>
        ITableItemBaseRw CreateItemFromBase();

        /// <summary>
        /// Gets the <see cref="ITableItemBase"/> by key, read only.
        /// </summary>
        /// <param name="key">Key of item.</param>
        /// <returns>Item as read only.</returns>
        [ThreadSafe]
        ITableItemBase this[Key16 key] { get; }

        /// <summary>
        /// Gets the keys of <see cref="ITable"/>.
        /// </summary>
        [ThreadSafe]
        Key16[] Keys { get; }

        /// <summary>
        /// Gets the value by key, read only.
        /// </summary>
        /// <param name="key">Item key.</param>
        /// <returns>Item as read only.</returns>
        [ThreadSafe]
        ITableItemBase Get(Key16 key);

        /// <summary>
        /// Gets the value copy for key (for read/write access).
        /// </summary>
        /// <param name="key">Item key.</param>
        /// <returns>Item as modifiable.</returns>
        [ThreadSafe]
        ITableItemBaseRw GetCopy(Key16 key);

        /// <summary>
        /// Value exists with key?
        /// </summary>
        /// <param name="key">Item key.</param>
        /// <returns>True if values with key exists.</returns>
        [ThreadSafe]
        bool ContainsKey(Key16 key);

        /// <summary>
        /// Checks whether key has subitems.
        /// </summary>
        /// <remarks>Not all items are supporting subitems.</remarks>
        /// <param name="key">Item key.</param>
        /// <returns>True if value has subitems.</returns>
        [ThreadSafe]
        bool HasSubItems(Key16 key);

        /// <summary>
        /// Sets a modified item.
        /// </summary>
        /// <param name="value">Value to set.</param>
        void Set(ITableItemBaseRw value);

        /// <summary>
        /// Copies the item to another key.
        /// </summary>
        /// <param name="destKey">Destination key.</param>
        /// <param name="itemSource">Source item to clone.</param>
        /// <returns>True if value was copied.</returns>
        bool CopyItemTo(Key16 destKey, ITableItemBase itemSource);

        /// <summary>
        /// Copies the item to another key.
        /// </summary>
        /// <param name="destKey">Destination key.</param>
        /// <param name="itemSource">Source item to clone.</param>
        /// <returns>True if value was copied.</returns>
        bool CopyItemTo(Key16 destKey, ITableItemBaseRw itemSource);

        /// <summary>
        /// Changes key for item.
        /// </summary>
        /// <param name="oldKey">Old key.</param>
        /// <param name="newKey">New key.</param>
        [ThreadSafe]
        void ChangeKey(Key16 oldKey, Key16 newKey);

        /// <summary>
        /// Removes a value by key.
        /// </summary>
        /// <param name="key">Item key.</param>
        /// <returns>True if item was removed.</returns>
        [ThreadSafe]
        bool Remove(Key16 key);

        /// <summary>
        /// Orders the items by their keys.
        /// </summary>
        void Sort();

        /// <summary>
        /// Gets number of values in list.
        /// </summary>
        [ThreadSafe]
        int Count { get; }

        /// <summary>
        /// Gets a new <see cref="Key16"/>.
        /// </summary>
        /// <param name="key">Destination for key.</param>
        /// <returns>True if key was created.</returns>
        bool GenerateKey(ref Key16 key);

        /// <summary>
        /// Sets an item to used/unused.
        /// </summary>
        /// <param name="key">Item key.</param>
        /// <param name="used">True if item should be shown as used.</param>
        void SetUsed(Key16 key, bool used);

        /// <summary>
        /// Grabs the color for an item.
        /// </summary>
        /// <param name="key">Key of the item.</param>
        /// <returns>The color from the item.</returns>
        DataColor GetItemColor(Key16 key);

        /// <summary>
        /// Gets the main and sub number of the item.
        /// </summary>
        /// <param name="key">Key of the item.</param>
        /// <param name="mainNumber">Destination for come main number.</param>
        /// <param name="subNumber">Destination for sub number.</param>
        void GetMainAndSubNumber(Key16 key, out ushort mainNumber, out ushort subNumber);
    }
}
