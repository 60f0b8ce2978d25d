using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using System.Xml.Linq;

namespace Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal
{
    internal abstract class TableBaseKto : ITable, System.Collections.IEnumerable, IDataContract, ILanvemexCloneable<ITable>, ITransactionClient
    {
        private enum NodeAttributeNames
        {
            e, // Empty:       The table is empty. All items will load from the ItemsLibrary
            v, // Version:     The table version atrribute name. Same as current application version. Generated at save time.
        }

        /// <summary>
        /// Contains all TableItems of the table object.
        /// </summary>
        protected readonly Dictionary<Key16, ITableItem> _items = new Dictionary<Key16, ITableItem>();

        /// <summary>
        /// The Event which contains the ItemChanged Event
        /// </summary>
        protected readonly WeakEvent _tableItemChanged = new WeakEvent();

        /// <summary>
        /// The Event which contains the Table Changes
        /// </summary>
        protected readonly WeakEvent _tableChanged = new WeakEvent();

        ITableDataPresenter _presenter;

        /// <summary>
        /// Collected change messages, published when the transaction client is updated.
        /// </summary>
        private readonly List<TableItemChangeMessageItem> _tableChanges = new List<TableItemChangeMessageItem>();

        private bool _hasUndoAbility = true;

        #region Creation and Cloning

        /// <summary>
        /// Creates an instance from the given TableDataInformation.
        /// </summary>
        /// <param name="table"> The TableDataInformation which sets the kind of the new table. </param>
        protected TableBaseKto(ITableDataPresenter table)
        {
            Presenter = table;
        }


        /// <summary>
        /// Clones the Instance by copy the Table and all ItemObjects.
        /// </summary>
        /// <returns>A clone instance of the instance.</returns>
        public abstract ITable LanvemexClone();

        /// <summary>
        /// Gets the kind of the table.
        /// </summary>
        public abstract TableKind Kind { get; }

        /// <summary>
        /// Retrieves an item for a key which is not contained in the table.
        /// </summary>
        /// <param name="key">Key of the requested item.</param>
        /// <returns>The retrieved item or null.</returns>
        public abstract ITableItemBase CreateDefaultItem(Key16 key);

        /// <summary>
        /// Creates a new readwrite item for this table.
        /// </summary>
        public abstract ITableItemBaseRw CreateItemFromBase();

        /// <summary>
        /// Loads the table from the provided node.
        /// </summary>
        public abstract bool Load(XElement node);

        /// <summary>
        /// Loads the items of the table from the provided node.
        /// </summary>
        public abstract bool LoadItems(XElement node, bool replace);

        #endregion

        #region Event

        public event EventHandler<EventArgs<System.Enum>> TableItemChanged
        {
            add { _tableItemChanged.Add(value); }
            remove { _tableItemChanged.Remove(value); }
        }

        /// <summary>
        /// Fired when table is changed
        /// </summary>
        public event EventHandler<EventArgs<System.Enum, Key16>> TableCollectionChanged
        {
            add { _tableChanged.Add(value); }
            remove { _tableChanged.Remove(value); }
        }

        #endregion

        /// <summary>
        /// Access to the table presenter 
        /// </summary>
        public ITableDataPresenter Presenter
        {
            get { return _presenter; }
            internal set { _presenter = value; }
        }

        #region ITable

        /// <summary>
        /// Looks up an item by key; on a miss it may fetch a placeholder from the smart source,
        /// store it and announce it as an added item. Returns null when the key is neither in the
        /// table nor obtainable.
        /// </summary>
        public ITableItemBase this[Key16 key]
        {
            get
            {
                ITableItem result;
                // The lock is released before the smart source is queried, so the fetch does not
                // block other readers and writers of the table.
                lock (_items)
                {
                    if (_items.TryGetValue(key, out result))
                    {
                        return result;
                    }
                }
                // Downloading is attempted only when security allows it and never for the session
                // table; every other miss falls through to the NonExistingItem message.
                if (AccessSecurity.IsRightGranted(SecurityRights.DownloadItem))
                {
                    if (Kind != TableKind.SessionTable)
                    {
                        result = (ITableItem)CreateDefaultItem(key);
                        // The placeholder error is published before the item is stored, so
                        // listeners learn the entry came from a download even if they react to the
                        // add that follows.
                        EventAggregator.Publish(new TableDataInfoErrorMessage(this, key, TableDataErrorType.PlaceHolderFromDownload), true, "The current smart source files contains subsets, which weren't installed before (e.g. by modifiying a macro script.)\nPlease enable a seemless download automatically in the global Options in order to load missing items.");
                        lock (_items)
                        {
                            // Set overwrites, so a key that another thread stored during the fetch
                            // is replaced by the fetched item.
                            _items[key] = result;
                            var messageItems = new List<TableItemChangeMessageItem>();
                            messageItems.Add(new TableItemChangeMessageItem(this, key, TableChangeType.ItemAdded, default(TableItemChangeInfo)));
                            // This add is published immediately instead of being queued in
                            // _tableChanges, so it does not wait for UpdateTransactionClient.
                            EventAggregator.Publish(new TableDataChangedMessage(this, messageItems), true, "If you're debugging you'll see this message twice at the next step (=expected behavior)");
                        }
                        return result;
                    }
                }
                EventAggregator.Publish(new TableDataInfoErrorMessage(this, key, TableDataErrorType.NonExistingItem), true, "The table doesn't contains a table entry for the request key.");
                // result is still null here, because the early return above is the only path that
                // finds the key in _items.
                return result;
            }
        }

        /// <summary>
        /// Gets an array of keys containing the <see cref="ITable"/> keys. Readonly, threadsafe.
        /// </summary>
        public Key16[] Keys
        {
            get
            {
                // Returns a snapshot array, so callers can iterate while the table changes.
                lock (_items)
                    return _items.Select(a => a.Key).ToArray();
            }
        }

        /// <summary>
        /// Gets a <see cref="ITableItemBaseRw"/> corresponding to the provided key if it is contained in the table. This will be a valid readwrite object
        /// for all tables excepted the Symbol and the Symbol2 table. This method will return null if the key is not contained in this <see cref="ITable"/>.
        /// This method provides threadsafe readonly access to the table. If the table contains the requested key the ItemsLibrary will be searched for
        /// a possible MergedUI download.
        /// </summary>
        /// <param name="key">Key of the <see cref="ITableItemBaseRw"/></param>
        /// <returns>Returns the valid <see cref="ITableItemBaseRw"/> or null</returns>
        public ITableItemBase Get(Key16 key)
        {
            return this[key];
        }

        /// <summary>
        /// Gets a readwrite copy of the <see cref="ITableItemBaseRw"/> corresponding to the provided key if it is contained in the table. 
        /// This method will return null if the key is not contained in this <see cref="ITable"/>.
        /// This method provides threadsafe readonly access to the table. If the table contains the requested key the ItemsLibrary will be searched for
        /// a possible MergedUI download.
        /// </summary>
        /// <param name="key">Key of the <see cref="ITableItemBaseRw"/></param>
        /// <returns>Returns the valid <see cref="ITableItemBaseRw"/> or null</returns>
        public ITableItemBaseRw GetCopy(Key16 key)
        {
            var item = this[key];
            // Returns a readwrite clone, so editing it leaves the stored item untouched until it
            // is passed to Set.
            return item == null ? null : item.GetWriteable();
        }

        /// <summary>
        /// Checks whether or not the table has an entry for the given key. Does not check the symbol / symbol2 table.
        /// This method provides threadsafe readonly access to the table.
        /// </summary>
        /// <param name="key">Key to check.</param>
        /// <returns>True if the table contains the key, otherwise false.</returns>
        public bool ContainsKey(Key16 key)
        {
            lock (_items)
            {
                // Compares the raw Key values with a linear scan instead of a dictionary lookup,
                // so the cost grows with the table size.
                return _items.Any(it => it.Key.Key == key.Key);
            }
        }

        /// <summary>
        /// Checks whether or not the table contains rows with a requested main number.
        /// </summary>
        /// <param name="key">Key cntaining the main number.</param>
        /// <returns>True if the table contains other rows with the same main number, otherwise false.</returns>
        public bool HasSubItems(Key16 key)
        {
            // Goes through the indexer, so a missing key may trigger a download before the main
            // number is known.
            ITableItemBase item = this[key];
            if (item != null)
            {
                var mainNumber = item.MainIndex;
                lock (_items)
                {
                    // Only used rows other than the given key's count. For example, keys 5/0 and
                    // 5/1 with 5/1 used: HasSubItems(5/0) is true.
                    if (_items.Any(it => it.Key != key && it.Value.MainIndex == mainNumber && it.Value.IsUsed))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Use it only during initialization, that means only in ctor or loading time. This add function does not create events.
        /// </summary>
        internal void InitializeItem(ITableItemBaseRw item)
        {
            if (item != null)
            {
                lock (_items)
                {
                    _items[item.Key] = (ITableItem)item;
                    _items[item.Key].UpdateName();
                    _items[item.Key].AcceptChanges();
                }
            }
        }
        /// <summary>
        /// Raises the table change event once, for changes already stored (an empty key: no single
        /// item), and marks the presenter modified.
        /// </summary>
        public void ForceModify()
        {
            _tableChanged.FireEvent(this, new EventArgs<System.Enum, Key16>(TableChangeType.Changed, Key16.Empty));
            Presenter?.SetModified();
        }

        /// <summary>
        /// Sets an item in the table with the specified key.
        /// </summary>
        /// <param name="value"><see cref="ITableItemBaseRw"/> which is to be inserted in the table</param>
        public void Set(ITableItemBaseRw value)
        {
            // The change type must be decided before anything is stored, because afterwards the
            // key is always present.
            var tableChangeType = ContainsKey(value.Key) ? TableChangeType.ItemModified : TableChangeType.ItemAdded;
            // A row set here is one the user adds or changes: it is user-defined, so a shape or
            // knitting element writes it (the stored row too, on the change-set path below).
            ((ITableItem)value).SetCustom(true);

            var transaction = TransactionManager.Instance.Current;
            if (transaction != null && transaction.IsOpened)
            {
                if (HasUndoAbility)
                {
                    // create undo
                    A.ChangeSetTableItem changeSets = null;
                    if (tableChangeType == TableChangeType.ItemModified)
                    {
                        lock (_items)
                        {
                            // Property-level change sets against the stored item are tried first.
                            // Accepting changes on value afterwards makes it the new baseline.
                            changeSets = ((ITableItem)value).GetChangeSets(_items[value.Key]);
                            ((ITableItem)value).AcceptChanges();
                        }
                    }

                    // A null container means the item is new or has no property-level diff, so a
                    // whole-item snapshot task is recorded instead.
                    if (changeSets == null)
                    {
                        ITaskItemDataObject task = transaction.CreateDataObjectElement(this);
                        task.Reference = this;
                        var info = ((ITableItem)value).ChangeInfo;
                        if (value is IConnectorCollectionItemData)
                        {
                            // A pending color-change flag on a connector item is cleared before
                            // the clone is stored, so the stored copy does not carry it.
                            if (info.IsColor)
                            {
                                ((IConnectorCollectionItemData)value).SetColorChanged(false);
                            }
                        }
                        if (tableChangeType == TableChangeType.ItemModified)
                        {
                            lock (_items)
                            {
                                // For a modification, Element[0] is the item before the change and
                                // Element[1], added below, is the item after it. The undo and redo
                                // handlers rely on this order.
                                task.Parameters.Add(_items[value.Key]);
                            }
                            task.Type = TransactionModification.Changed;
                        }
                        else
                        {
                            // For an insert, Element[0] is the only entry and holds the inserted
                            // item.
                            task.Type = TransactionModification.Inserted;
                        }

                        lock (_items)
                        {
                            _items[value.Key] = (ITableItem)value.LanvemexClone();
                        }

                        lock (_items)
                        {
                            // A second clone is recorded, so later edits to the stored item do not
                            // change the undo record.
                            task.Parameters.Add(_items[value.Key].LanvemexClone());
                        }

                        transaction.Add(task);
                    }
                    else
                    {
                        lock (_items)
                        {
                            // The change sets are applied to the stored instance in place instead
                            // of replacing it, so existing references to that item see the new
                            // values.
                            ApplyChangeSets(changeSets, true);
                        }
                        // Combine Itemmodified with ItemColorChanged!
                        var set = transaction.CreateDataSetElement(this);
                        // Each modification is added to the transaction as a set of its own; undo
                        // reverts them in reverse order.
                        set.ChangeSet = changeSets;
                        transaction.Add(set);
                    }
                }
                else
                {
                    lock (_items)
                    {
                        _items[value.Key] = (ITableItem)value.LanvemexClone();
                    }
                }
            }
            else
            {
                lock (_items)
                {
                    _items[value.Key] = (ITableItem)value.LanvemexClone();
                }
            }

            if (EventAggregator.HasHandlers)
            {
                // ChangeInfo is read before AcceptChanges below, which would reset it.
                var info = ((ITableItem)value).ChangeInfo;
                // create table-change-message-item
                var message = new TableItemChangeMessageItem(this, value.Key, tableChangeType, info);
                // Messages are only queued here; they are published later by
                // UpdateTransactionClient.
                _tableChanges.Add(message);
            }
            lock (_items)
            {
                _items[value.Key].UpdateName();
                // UpdateName and AcceptChanges act on the stored instance, which is separate from
                // value except on the change-set path.
                _items[value.Key].AcceptChanges();
                _items[value.Key].SetCustom(true);
            }

            ((ITableItem)value).AcceptChanges();

            var p = Presenter;
            if (p == null)
                return;

            // The presenter view is refreshed after every successful Set.
            Presenter.SetModified();
        }

        /// <summary>
        /// Copy Values from one already existing Item to another already existing item.
        /// </summary>
        /// <param name="destKey">Key, to identify the existing item to copy source value to</param>
        /// <param name="itemSource">Source of the values to be copied</param>
        /// <returns>True, in case of already existing destination item</returns>
        public bool CopyItemTo(Key16 destKey, ITableItemBase itemSource)
        {
            var item = this[destKey];
            if (item != null)
            {
                var itemDest = item.GetWriteable();
                itemSource.CopyTo(itemDest);
                Set(itemDest);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as the overload above for a readwrite source.
        /// </summary>
        public bool CopyItemTo(Key16 destKey, ITableItemBaseRw itemSource)
        {
            var item = this[destKey];
            if (item != null)
            {
                var itemDest = item.GetWriteable();
                itemSource.CopyTo(itemDest);
                Set(itemDest);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes the key of an existing ITableItemBase
        /// </summary>
        /// <param name="oldKey">The old key used to identify the existing item</param>
        /// <param name="newKey">The new key the existing item should have</param>
        public void ChangeKey(Key16 oldKey, Key16 newKey)
        {
            var item = this[oldKey];
            if (item != null)
            {
                lock (_items)
                {
                    if (_items.ContainsKey(newKey))
                        return;
                }
                // The clone is taken before Remove, so the item's data survives removal of the old
                // entry.
                var newItem = item.GetWriteable();
                if (!((ITableItem)item).IsUserDefined())
                {
                    Remove(item.Key);
                }
                else
                {
                    newItem.IsUsed = true;
                }
                newItem.Key = newKey;
                Set(newItem);

                if (EventAggregator.HasHandlers)
                {
                    // The message carries oldKey as well, so listeners can treat this as a re-key
                    // instead of an unrelated add.
                    var messageItem = new TableItemChangeMessageItem(this, newKey, TableChangeType.ItemAdded, TableItemChangeInfo.Empty, oldKey);
                    _tableChanges.Add(messageItem);

                    var p = Presenter;
                    if (p == null)
                        return;

                    // Set has already refreshed the view; this second refresh happens only when
                    // handlers exist.
                    Presenter.SetModified();
                }
            }
        }

        /// <summary>
        /// Removes an item from the table.
        /// </summary>
        /// <param name="key">Key of the object to be removed.</param>
        /// <returns>True if the object was removed, false if the key was not found.</returns>
        public bool Remove(Key16 key)
        {
            bool result = false;
            lock (_items)
            {
                if (_items.ContainsKey(key))
                {
                    var transaction = TransactionManager.Instance.Current;
                    if (transaction != null && transaction.IsOpened)
                    {
                        if (HasUndoAbility)
                        {
                            ITaskItemDataObject task = transaction.CreateDataObjectElement(this);
                            task.Reference = this;
                            task.Type = TransactionModification.Removed;
                            // The stored instance itself is recorded, not a clone. It leaves the
                            // table right after, so nothing else edits it.
                            task.Parameters.Add(_items[key]);

                            transaction.Add(task);

                            result = _items.Remove(key);
                        }
                        else
                        {
                            result = _items.Remove(key);
                        }
                    }
                    else
                    {
                        result = _items.Remove(key);
                    }

                    _tableChanged.FireEvent(this, new EventArgs<System.Enum, Key16>(TableChangeType.ItemRemoved, key));

                    if (EventAggregator.HasHandlers)
                    {
                        var messageItem = new TableItemChangeMessageItem(this, key, TableChangeType.ItemRemoved, TableItemChangeInfo.Empty);
                        _tableChanges.Add(messageItem);
                    }

                    var p = Presenter;
                    // result is already true here, since the key was found above.
                    if (p == null)
                        return result;
                    Presenter.SetModified();
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieves the number of items inside this <see cref="ITable"/>. Provides threadsafe readonly access.
        /// </summary>
        public int Count
        {
            get { lock (_items) return _items.Count; }
        }

        /// <summary>
        /// Provides the possibility to create a valid <see cref="ITableItemBase"/> key. The key will be used to place newly created
        /// items into the table and might also be used to create custom items. The returned key will be acceptable for <see cref="ITable.Set"/>
        /// and <see cref="ChangeKey"/>.
        /// </summary>
        /// <param name="newKey">Out: out Key</param>
        /// <returns>True if the key could successfully be generated or false if the maximum key limit for the specific table type was reached.</returns>
        public bool GenerateKey(ref Key16 newKey)
        {
            // newkeycurrent is modified with SetTableMainNumber, so the parts of the key that are not
            // reset keep the values from this initial key.
            Key16 newkeycurrent = new Key16(1);
            switch (Kind)
            {
                case TableKind.Standard:
                    {
                        for (ushort mainNumber = 1; mainNumber <= 255; mainNumber++)
                        {
                            newkeycurrent = newkeycurrent.SetTableMainNumber(mainNumber);
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        break;
                    }
                case TableKind.Technics:
                    {
                        for (ushort mainNumber = 1; mainNumber <= 127; mainNumber++)
                        {
                            newkeycurrent = newkeycurrent.SetTableMainNumber(mainNumber);
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        break;
                    }
                case TableKind.StructuresAndCustomGauges:
                    {
                        // Sub numbers are tried in the outer loop, so all main numbers from 0 to
                        // 255 under sub number 1 are filled before sub number 2 is used.
                        for (ushort subNumber = 1; subNumber <= 31; subNumber++)
                        {
                            for (ushort mainNumber = 0; mainNumber <= 255; mainNumber++)
                            {
                                newkeycurrent = newkeycurrent.SetTableMainNumber(mainNumber).SetTableSubNumber(subNumber);
                                if (!ContainsKey(newkeycurrent))
                                {
                                    newKey = newkeycurrent;
                                    return true;
                                }
                            }
                        }
                        break;
                    }
                case TableKind.StructuresOnly:
                    {
                        for (ushort mainNumber = 1; mainNumber <= 511; mainNumber++)
                        {
                            newkeycurrent = newkeycurrent.SetTableMainNumber(mainNumber);
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        break;
                    }
                case TableKind.GeneratedShapes:
                    {
                        for (ushort vectorNumber = 1; vectorNumber <= 4096; vectorNumber++)
                        {
                            newkeycurrent = newkeycurrent.SetTableMainNumber(vectorNumber);
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        return false;
                    }
                case TableKind.GeneratedCustomGauges:
                    {
                        for (ushort vectorNumber = 1; vectorNumber <= 4096; vectorNumber++)
                        {
                            newkeycurrent = newkeycurrent.SetTableMainNumber(vectorNumber);
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        return false;
                    }
                case TableKind.ClosedLoopAndGauge:
                    {
                        // loopType becomes the sub number and loopDepth the main number. Each loop
                        // type is filled with depths 1 to 255 before the next type is tried.
                        for (ushort loopType = 1; loopType <= 64; loopType++)
                        {
                            for (ushort loopDepth = 1; loopDepth <= 255; loopDepth++)
                            {
                                newkeycurrent = newkeycurrent.SetTableMainNumber(loopDepth).SetTableSubNumber(loopType);
                                if (!ContainsKey(newkeycurrent))
                                {
                                    newKey = newkeycurrent;
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case TableKind.AutomaticShrinkingTensioning:
                    {
                        for (ushort tensionValue = 1; tensionValue <= 256; tensionValue++)
                        {
                            // Tension values are mapped to main numbers by KeyHelper, so the main
                            // numbers tried need not be consecutive.
                            newkeycurrent = newkeycurrent.SetTableMainNumber(KeyHelper.GetAutomaticShrinkingTensionMainNumber(tensionValue));
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        return false;
                    }
                case TableKind.NoStructureNoLoop:
                    {
                        for (ushort tensionValue = 1; tensionValue <= 16; tensionValue++)
                        {
                            newkeycurrent = newkeycurrent.SetTableMainNumber(KeyHelper.GetNoStructureNoLoopTensionMainNumber(tensionValue));
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        return false;
                    }
                case TableKind.strickerMapping:
                    {
                        // Mapping, sock and boot tables take the currently selected key from
                        // KeyHelper without checking whether it is free. When this is not the
                        // expected table type, the initial key is left unchanged.
                        var table = this as MappingTsi;
                        if (table != null)
                        {
                            newkeycurrent = KeyHelper.GetSelectedStrickerMappingMainNumber(table);
                        }
                        break;
                    }
                case TableKind.sockTensions:
                    {
                        var table = this as SockTable;
                        if (table != null)
                        {
                            newkeycurrent = KeyHelper.GetSelectedSockTensionMainNumber(table);
                        }
                        break;
                    }
                case TableKind.bootTensions:
                    {
                        var table = this as BootTable;
                        if (table != null)
                        {
                            newkeycurrent = KeyHelper.GetSelectedBootTensionMainNumber(table);
                        }
                        break;
                    }
                case TableKind.TensioningRangesForManualTension:
                    {
                        // Only ten manual tensioning range keys exist, for indexes 0 to 9.
                        for (ushort i = 0; i < 10; i++)
                        {
                            newkeycurrent = KeyHelper.GetIdKeyForManualTensioningRange(i);
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        return false;
                    }
                default:
                    {
                        // Table indexes 0 to 500 are searched for all other kinds.
                        for (ushort tableIndex = 0; tableIndex < 501; tableIndex++)
                        {
                            newkeycurrent = KeyHelper.GetKeyForTableIndex(tableIndex);
                            if (!ContainsKey(newkeycurrent))
                            {
                                newKey = newkeycurrent;
                                return true;
                            }
                        }
                        break;
                    }
            }
            // A zero key is never handed out. For the kinds that leave the switch with break, the
            // last key tried is returned whenever it is non-zero.
            if (newkeycurrent.Key == 0)
                return false;
            newKey = newkeycurrent;
            return true;
        }

        /// <summary>
        /// Sets the used flag of the table item with the specified key.
        /// </summary>
        /// <param name="key">Key of the table item</param>
        /// <param name="used">Flag indicating wheater to use this item or not.</param>
        public void SetUsed(Key16 key, bool used)
        {
            var item = this[key];
            if (item != null)
            {
                // Only a real change goes through Set, so an unchanged flag creates no undo entry
                // or message.
                if (item.IsUsed != used)
                {
                    var clone = item.GetWriteable();
                    clone.IsUsed = used;
                    Set(clone);
                }
            }
        }

        /// <summary>
        /// Retrieves the color of a table item with provided key.
        /// </summary>
        /// <param name="key">Key identifying the ITableItemBase.</param>
        /// <returns>Returns the color of the referenced potern color</returns>
        public DataColor GetItemColor(Key16 key)
        {
            var tableItem = this[key];
            // When the key cannot be resolved, White is returned instead of null.
            return tableItem != null ? tableItem.ItemColor : new DataColor(255, 255, 255);
        }

        /// <summary>
        /// Provides interpretation of the Key16 as MainNumber and SubNumber. This is readonly and threadsafe.
        /// </summary>
        /// <param name="key">Key to interpret</param>
        /// <param name="mainNumber">Out: Interpreted main number.</param>
        /// <param name="subNumber">Out: Interpreted sub number, 0 in case of symbol / symbol2 tables.</param>
        public void GetMainAndSubNumber(Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            mainNumber = 0;
            subNumber = 0;
            switch (Kind)
            {
                case TableKind.Standard:
                case TableKind.Technics:
                case TableKind.StructuresAndCustomGauges:
                case TableKind.StructuresOnly:
                case TableKind.GeneratedShapes:
                case TableKind.GeneratedCustomGauges:
                case TableKind.ClosedLoopAndGauge:
                case TableKind.AutomaticShrinkingTensioning:
                case TableKind.NoStructureNoLoop:
                case TableKind.sockTensions:
                case TableKind.bootTensions:
                case TableKind.strickerMapping:
                    {
                        KeyHelper.GetMainAndSubNumber(key, out mainNumber, out subNumber);
                        return;
                    }
                case TableKind.KnittingElementSet:
                    {
                        KeyHelper.GetKESetMainAndSubNumber(key, out mainNumber, out subNumber);
                        return;
                    }
                case TableKind.VectoringAuxiliaryFabricTypes:
                    {
                        KeyHelper.GetVectoringFabricMainAndSubNumber(key, out mainNumber, out subNumber);
                        return;
                    }
                case TableKind.Symbols:
                case TableKind.Symbols2:
                    {
                        // Symbol tables use a single table index as the main number, and the sub
                        // number stays 0.
                        mainNumber = KeyHelper.GetTableIndex(key);
                        return;
                    }
                case TableKind.WarpSymbols:
                case TableKind.SessionTable:
                    {
                        KeyHelper.GetMainAndSubNumber(key, out mainNumber, out subNumber);
                        return;
                    }
                default:
                    throw new NotSupportedException("Unknown table type:" + this.Kind);
            }
        }

        /// <summary>
        /// Returns an enumerator over a snapshot of the table items. Threadsafe.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            lock (_items)
                return _items.Values.ToList().GetEnumerator();
        }

        /// <summary>
        /// Orders the items by their keys, so they enumerate in key order. Threadsafe.
        /// </summary>
        public void Sort()
        {
            lock (_items)
            {
                var sorted = _items.OrderBy(a => a.Key.Key).ToList();
                _items.Clear();
                foreach (var item in sorted)
                {
                    _items.Add(item.Key, item.Value);
                }
            }
        }
        #endregion

        #region Save / Load

        /// <summary>
        /// Serializes itself to the provided node.
        /// </summary>
        /// <param name="schema">Paramater is the used storageschema.</param>
        /// <param name="targetNode"> The XElement where the data should be saved. </param>
        /// <returns> The Xml Node. </returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var format = schema.GetVersion(A.UOV.WH);
            if (format != 0)
            {
                var isKnittingElement = Presenter is IKnittingElementData;
                var isShape = Presenter is IShapeData;
                if (isKnittingElement && (Kind == TableKind.KnittingElementSet || Kind == TableKind.VectoringAuxiliaryFabricTypes))
                {
                    return null;
                }
                // The version attribute is written before the items, so a thrown format error or
                // an empty result still leaves it on targetNode.
                targetNode.SetAttributeValue(NodeAttributeNames.v.ToString(), format);
                if (format == 2)
                {
                    lock (_items)
                    {
                        foreach (var onekeyvaluepair in _items)
                        {
                            // Knitting element and shape presenters save only user-defined items,
                            // except in the two kinds listed, where all items are saved. Other
                            // presenters save every item.
                            if (!isKnittingElement && !isShape || (onekeyvaluepair.Value.IsUserDefined() || Kind == TableKind.VectoringAuxiliaryFabricTypes
                                                                                                          || Kind == TableKind.KnittingElementSet))
                            {
                                var childnode = onekeyvaluepair.Value.Save(schema, new XElement(NodeAttributeNames.e.ToString()));
                                if (childnode != null)
                                {
                                    targetNode.Add(childnode);
                                }
                            }
                        }
                    }
                    // An empty table returns null instead of an empty node, which means the table
                    // is not saved at all.
                    if (!targetNode.HasElements)
                    {
                        return null;
                    }
                }
                else
                {
                    throw new NotSupportedException(GetType().Name + "Unknown format!!! value=" + format);
                }
                return targetNode;
            }
            return null;
        }

        #endregion
        #region Property access

        /// <summary>
        /// Retrieves all ITableItemBaseRw of this table, which are readwrite. This is currently 
        /// valid for all TableKinds except the Symbol ITables.
        /// </summary>
        internal ITableItem[] RW
        {
            get
            {
                // Returns a snapshot of the stored instances, not clones, so changes to them
                // affect the table directly.
                lock (_items)
                    return _items.Values.ToArray();
            }
        }


        #endregion

        #region Transaction operations

        /// <summary>
        /// Applies the change sets of a container to the corresponding item by Undo and Redo. 
        /// The direction is indicated by using the parameter 'redo'.
        /// </summary>
        /// <param name="changeSetContainer"> The container which holds the change sets. </param>
        /// <param name="redo">The direction, true means to redo, otherwise undo.</param>
        internal virtual void ApplyChangeSets(A.ChangeSetTableItem changeSetContainer, bool redo)
        {
            lock (_items)
            {
                foreach (ChangeSet changeSet in changeSetContainer.ChangeSet.Where(t => t.Property is TableItemBaseProperties))
                {
                    // Get the value, depending if moving forwards or backwords
                    object value = (redo) ? changeSet.NewValue : changeSet.OldValue;
                    if (value != null)
                    {
                        switch ((TableItemBaseProperties)changeSet.Property)
                        {
                            case TableItemBaseProperties.Key:
                                // Changing the key here updates the item only; the dictionary
                                // entry stays under changeSetContainer.Key.
                                _items[changeSetContainer.Key].SetKey((Key16)value);
                                break;
                            case TableItemBaseProperties.ItemColor:
                                _items[changeSetContainer.Key].SetColor((DataColor)value);
                                break;
                            case TableItemBaseProperties.Description:
                                _items[changeSetContainer.Key].SetName((string)value);
                                break;
                            case TableItemBaseProperties.IsUsed:
                                _items[changeSetContainer.Key].SetUsed((bool)value);
                                break;
                            case TableItemBaseProperties.Blocked:
                                _items[changeSetContainer.Key].IsBlocked = (bool)value;
                                break;
                            case TableItemBaseProperties.NotEditable:
                                _items[changeSetContainer.Key].IsEditable = (bool)value;
                                break;
                            case TableItemBaseProperties.NotDeletable:
                                _items[changeSetContainer.Key].IsDeletable = (bool)value;
                                break;
                            case TableItemBaseProperties.Custom:
                                _items[changeSetContainer.Key].SetCustom((bool)value);
                                break;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Publishes the collected table changes and clears them.
        /// </summary>
        public void UpdateTransactionClient()
        {
            if (_tableChanges.Count > 0)
            {
                if (EventAggregator.HasHandlers)
                {
                    EventAggregator.Publish(new TableDataChangedMessage(this, _tableChanges.ToList()), true, "");
                }
                _tableChanges.Clear();
            }
        }

        public void ResetChanges()
        {
        }

        /// <summary>
        /// Gets or sets whether changes of this table are recorded for undo.
        /// </summary>
        public bool HasUndoAbility
        {
            get { return _hasUndoAbility; }
            set { _hasUndoAbility = value; }
        }

        /// <summary>
        /// Reverts a recorded change of this table.
        /// </summary>
        /// <param name="element">The recorded task item.</param>
        public void HandleUndoOperation(ITaskItemDataBase element)
        {
            var taskItem = element as ITaskItemDataObject;
            if (taskItem != null)
            {
                switch (taskItem.Type)
                {
                    case TransactionModification.Inserted:
                        {
                            var inserted = (ITableItem)taskItem.Parameters[0];
                            // A user-defined inserted item is never removed by undo; a
                            // RemovingUsedItemInUndo error is published and the table stays unchanged.
                            if (_items[inserted.Key].IsUserDefined())
                            {
                                if (EventAggregator.HasHandlers)
                                {
                                    EventAggregator.Publish(new TableDataInfoErrorMessage(this, inserted.Key, TableDataErrorType.RemovingUsedItemInUndo), true, "");
                                }
                                return;
                            }
                            // Remove already raises TableCollectionChanged and queues a removal
                            // message, so a removal message is queued twice here.
                            Remove(inserted.Key);
                            if (EventAggregator.HasHandlers)
                            {
                                _tableChanges.Add(new TableItemChangeMessageItem(this, inserted.Key, TableChangeType.ItemRemoved, TableItemChangeInfo.Empty));
                            }
                            // Listeners of TableCollectionChanged hear about the undo again only
                            // for pattern items.
                            if (inserted.Origin != TableItemOrigin.Pattern)
                                return;
                            _tableChanged.FireEvent(this, new EventArgs<System.Enum, Key16>(TableChangeType.ItemRemoved, inserted.Key));
                            return;
                        }
                    case TransactionModification.Changed:
                        {
                            var previous = (ITableItem)taskItem.Parameters[0];
                            var current = (ITableItem)taskItem.Parameters[1];
                            if (previous.Key.Key == current.Key.Key)
                            {
                                // Same key: the earlier snapshot replaces the current item.
                                _items[current.Key] = previous;
                                if (EventAggregator.HasHandlers)
                                {
                                    _tableChanges.Add(new TableItemChangeMessageItem(this, current.Key, TableChangeType.ItemModified, TableItemChangeInfo.Empty));
                                }
                                if (current.Origin != TableItemOrigin.Pattern)
                                    return;
                                previous.GetChangedProperties(current).ForEach(property => _tableItemChanged.FireEvent(current, new EventArgs<System.Enum>(property)));
                                return;
                            }
                            // Key changed: the earlier item returns under its old key and the
                            // later key is dropped. The message carries both keys.
                            _items[previous.Key] = previous;
                            _items.Remove(current.Key);
                            _tableChanges.Add(new TableItemChangeMessageItem(this, previous.Key, TableChangeType.ItemAdded, TableItemChangeInfo.Empty, current.Key));
                            if (current.Origin != TableItemOrigin.Pattern)
                                return;
                            previous.GetChangedProperties(current).ForEach(property => _tableItemChanged.FireEvent(previous, new EventArgs<System.Enum>(property)));
                            return;
                        }
                    case TransactionModification.Removed:
                        {
                            var removed = (ITableItem)taskItem.Parameters[0];
                            // The removed instance recorded by Remove is put back as it is.
                            _items[removed.Key] = removed;
                            if (EventAggregator.HasHandlers)
                            {
                                _tableChanges.Add(new TableItemChangeMessageItem(this, removed.Key, TableChangeType.ItemAdded, TableItemChangeInfo.Empty));
                            }
                            if (removed.Origin != TableItemOrigin.Pattern)
                                return;
                            _tableChanged.FireEvent(this, new EventArgs<System.Enum, Key16>(TableChangeType.ItemAdded, removed.Key));
                            return;
                        }
                    default:
                        return;
                }
            }

            var taskSet = element as ITaskItemDataSet;
            if (taskSet != null)
            {
                var changeSets = taskSet.ChangeSet as A.ChangeSetTableItem;
                if (changeSets != null)
                {
                    // Change sets are applied backwards, restoring the old values.
                    ApplyChangeSets(changeSets, false);
                    _tableChanges.Add(new TableItemChangeMessageItem(this, changeSets.Key, TableChangeType.ItemModified, TableItemChangeInfo.Empty));
                }
            }
        }

        /// <summary>
        /// Applies a recorded change of this table again.
        /// </summary>
        /// <param name="element">The recorded task item.</param>
        public void HandleRedoOperation(ITaskItemDataBase element)
        {
            var taskItem = element as ITaskItemDataObject;
            if (taskItem != null)
            {
                switch (taskItem.Type)
                {
                    case TransactionModification.Inserted:
                        {
                            var inserted = (ITableItem)taskItem.Parameters[0];
                            if (!_items.ContainsKey(inserted.Key))
                            {
                                _items[inserted.Key] = inserted;
                                if (EventAggregator.HasHandlers)
                                {
                                    _tableChanges.Add(new TableItemChangeMessageItem(this, inserted.Key, TableChangeType.ItemAdded, TableItemChangeInfo.Empty));
                                }
                                if (inserted.Origin != TableItemOrigin.Pattern)
                                    return;
                                _tableChanged.FireEvent(this, new EventArgs<System.Enum, Key16>(TableChangeType.ItemAdded, inserted.Key));
                                return;
                            }
                            if (EventAggregator.HasHandlers)
                            {
                                EventAggregator.Publish(new TableDataInfoErrorMessage(this, inserted.Key, TableDataErrorType.InsertingExistedItemInRedo), true, "");
                            }
                            return;
                        }
                    case TransactionModification.Changed:
                        {
                            var previous = (ITableItem)taskItem.Parameters[0];
                            var current = (ITableItem)taskItem.Parameters[1];
                            if (previous.Key.Key == current.Key.Key)
                            {
                                // Same key: the later snapshot replaces the stored item.
                                _items[current.Key] = current;
                                if (EventAggregator.HasHandlers)
                                {
                                    _tableChanges.Add(new TableItemChangeMessageItem(this, current.Key, TableChangeType.ItemModified, TableItemChangeInfo.Empty));
                                }
                                if (current.Origin == TableItemOrigin.Pattern)
                                {
                                    previous.GetChangedProperties(current).ForEach(property => _tableItemChanged.FireEvent(current, new EventArgs<System.Enum>(property)));
                                }
                            }
                            else
                            {
                                // Key changed: the item moves to its new key and the old key is
                                // dropped.
                                _items[current.Key] = current;
                                _items.Remove(previous.Key);
                                _tableChanges.Add(new TableItemChangeMessageItem(this, current.Key, TableChangeType.ItemAdded, TableItemChangeInfo.Empty, previous.Key));
                            }
                            // After a same-key change of a pattern item, property events were
                            // already raised above, so they are raised twice.
                            if (current.Origin != TableItemOrigin.Pattern)
                                return;
                            previous.GetChangedProperties(current).ForEach(property => _tableItemChanged.FireEvent(current, new EventArgs<System.Enum>(property)));
                            return;
                        }
                    case TransactionModification.Removed:
                        {
                            var removed = (ITableItem)taskItem.Parameters[0];
                            // Remove queues its own removal message and raises
                            // TableCollectionChanged, so both are repeated by the lines below.
                            Remove(removed.Key);
                            if (EventAggregator.HasHandlers)
                            {
                                _tableChanges.Add(new TableItemChangeMessageItem(this, removed.Key, TableChangeType.ItemRemoved, TableItemChangeInfo.Empty));
                            }
                            if (removed.Origin != TableItemOrigin.Pattern)
                                return;
                            _tableChanged.FireEvent(this, new EventArgs<System.Enum, Key16>(TableChangeType.ItemRemoved, removed.Key));
                            return;
                        }
                    default:
                        return;
                }
            }

            var taskSet = element as ITaskItemDataSet;
            if (taskSet != null)
            {
                var changeSets = taskSet.ChangeSet as A.ChangeSetTableItem;
                if (changeSets != null)
                {
                    // Change sets are applied forwards, restoring the new values.
                    ApplyChangeSets(changeSets, true);
                    _tableChanges.Add(new TableItemChangeMessageItem(this, changeSets.Key, TableChangeType.ItemModified, TableItemChangeInfo.Empty));
                }
            }
        }

        #endregion
    }
}
