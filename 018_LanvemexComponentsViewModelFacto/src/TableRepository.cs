/*
 * Keeps a collection of view-model items in step with one data table. The constructor subscribes
 * the repository to the event aggregator, and Handle acts only on TableDataChangedMessage entries
 * for its own table, sending each entry to the add, remove, change or key-change hook. The public
 * add and remove methods write to the table inside a TransactionUnit and then call the same hooks
 * themselves. Sub items are tied to their main item by MainIndex, and the main item is told to
 * refresh HasSubItems after a sub item changes. Cleanup undoes the subscription made in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract class TableRepository<TTable, TItem> : Repository<TItem>, ITableRepository<TTable, TItem>, IEventAggregatorConsumer<TableDataChangedMessage> where TTable : ITable
        where TItem : class, ITableRepositoryItem
    {
        #region Fields

        /// <summary>
        /// Backing store for ItemChanged; OnItemChanged fires through it and passes the changed
        /// item.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructors

        protected TableRepository(TTable table)
        {
            DataTable = table;

            // Each instance receives table messages from construction until Cleanup unsubscribes
            // it.
            EventAggregator.Subscribe(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when an item has been changed.
        /// </summary>
        public event EventHandler<EventArgs<TItem>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion

        #region Properties

        #region ITableRepository<TTable,TItem> Members

        /// <summary>
        /// The source table.
        /// </summary>
        public TTable DataTable { get; set; }

        /// <summary>
        /// The kind of the table.
        /// </summary>
        public TableKind TableKind
        {
            get { return DataTable.Kind; }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Builds the wrapper for a table key. Handle reads IsSubItem on the result right away and
        /// AddMainItem returns it, so it must not return null for a key the table contains.
        /// </summary>
        protected abstract TItem OnItemAdded(Key16 key);

        public void Handle(TableDataChangedMessage multiMessage)
        {
            // Matching is by reference, so messages about any other table instance are ignored
            // even if that table holds the same data.
            if (ReferenceEquals(multiMessage.Table, DataTable))
            {
                foreach (var item in multiMessage.Messages)
                {
                    switch (item.Type)
                    {
                        case TableChangeType.Added:
                            // An Added entry is acted on only while its key is still in the table.
                            if (DataTable.ContainsKey(item.Key))
                            {
                                TItem newItem = OnItemAdded(item.Key);
                                // A new sub item can change its main item's HasSubItems. The main
                                // item is found by MainIndex, and the call is skipped when no main
                                // item is loaded or it is not a TableRepositoryItem.
                                if (newItem.IsSubItem)
                                {
                                    (GetMainItemOfItem(newItem) as TableRepositoryItem<TTable>)?.OnSubItemsChanged();
                                }
                            }

                            break;
                        case TableChangeType.Removed:
                            // No ContainsKey check here, because the row is already gone and
                            // OnItemRemoved only searches InternalItems.
                            OnItemRemoved(item.Key);
                            break;
                        case TableChangeType.Changed:
                            if (DataTable.ContainsKey(item.Key))
                            {
                                OnItemChanged(item.Key);
                            }

                            break;
                        case TableChangeType.KeyChanged:
                            OnItemKeyChanged(item.Key, item.OldKey);
                            break;
                    }
                }
            }
        }

        public override void Cleanup()
        {
            EventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// The result depends on referenceKey. If it equals Key16.Empty, a key is generated and a
        /// new row is written. If the table already has it, no row is written: a loaded item with
        /// the same Key.Key is returned, or else a wrapper is made for the existing row. Otherwise
        /// referenceKey itself becomes the key of a new row.
        /// </summary>
        public virtual TItem AddMainItem(Key16 referenceKey = default(Key16))
        {
            Key16 key = Key16.Empty;
            if (referenceKey.Equals(Key16.Empty))
            {
                DataTable.GenerateKey(ref key);
            }
            else if (DataTable.ContainsKey(referenceKey))
            {
                if (InternalItems.Any(itm => itm.Key.Key == referenceKey.Key))
                {
                    return InternalItems.FirstOrDefault(itm => itm.Key.Key == referenceKey.Key);
                }

                return OnItemAdded(referenceKey);
            }
            else
            {
                key = referenceKey;
            }

            // The new row starts from the table's base item and gets the translated "new"
            // description, the favorite flag and the chosen key before it is stored.
            ITableItemBaseRw newItem = DataTable.CreateItemFromBase();

            newItem.Description = TranslationManager.Translation["TableDataBase_DescriptionText_New"].ToString();
            newItem.IsFavorite = true;
            newItem.Key = key;

            using (new TransactionUnit(TransactionId.TableRepositoryItemAdded, true))
            {
                DataTable.Set(newItem);
            }

            return OnItemAdded(key);
        }

        /// <summary>
        /// Adds a new sub item to the given main item.
        /// </summary>
        /// <param name="mainItem">The main item for that a sub item should be created.</param>
        /// <param name="forcedSubNumber"> A fixed subnumber if required not the next free one.</param>
        /// <returns>A new item.</returns>
        public virtual TItem AddSubItemToItem(TItem mainItem, ushort forcedSubNumber = 0)
        {
            Key16 key = mainItem.Key;

            // A forcedSubNumber of 0 lets the table pick the next free sub number under the main
            // item's key.
            key = CreateNewSubKey(key, forcedSubNumber);
            
            ITableItemBaseRw newItem = DataTable.CreateItemFromBase();

            newItem.Key = key;

            using (new TransactionUnit(TransactionId.TableRepositoryItemAdded, true))
            {
                DataTable.Set(newItem);
            }

            return OnItemAdded(key);
        }

        /// <summary>
        /// Removes the row without first checking that it exists; the Key16 overload below checks
        /// first and returns false for an unknown key.
        /// </summary>
        public virtual void RemoveItem(TItem item)
        {
            using (new TransactionUnit(TransactionId.TableRepositoryItemRemoved, true))
            {
                DataTable.Remove(item.Key);
            }
            OnItemRemoved(item.Key);
        }

        public TItem GetMainItemOfItem(TItem subItem)
        {
            // Returns the loaded item with the same MainIndex that is not a sub item, or null if
            // none is loaded. Given a main item, it returns that item.
            return InternalItems.FirstOrDefault(d => d.MainIndex == subItem.MainIndex && d.IsMainItem);
        }

        public IEnumerable<TItem> GetMainItems()
        {
            // The query is deferred, so it reflects InternalItems at the time it is enumerated.
            return InternalItems.Where(d => d.IsMainItem);
        }

        public IEnumerable<TItem> GetSubItems()
        {
            return InternalItems.Where(d => d.IsSubItem);
        }

        public IEnumerable<TItem> GetSubItemsOfMainItem(TItem mainItem)
        {
            return InternalItems.Where(d => d.MainIndex == mainItem.MainIndex && !d.IsMainItem);
        }

        public bool RemoveItem(Key16 key)
        {
            if (!DataTable.ContainsKey(key))
            {
                return false;
            }

            using (new TransactionUnit(TransactionId.TableRepositoryItemRemoved, true))
            {
                DataTable.Remove(key);
            }
            OnItemRemoved(key);

            return true;
        }

        /// <summary>
        /// Called when an item has changed.
        /// </summary>
        protected virtual void OnItemChanged(Key16 key)
        { 
            // An unknown key with no loaded item is ignored.
            TItem item = InternalItems.FirstOrDefault(itm => itm.Key.Equals(key.Key));
            if (item != null)
            {
                // The item is refreshed from the table first, then the main item is notified, and
                // ItemChanged fires last so handlers see the updated data.
                item.UpdateDataItem();

                if (item.IsSubItem)
                {
                    (GetMainItemOfItem(item) as TableRepositoryItem<TTable>)?.OnSubItemsChanged();
                }

                // fire event
                itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TItem>(item));
            }
        }

        protected virtual void OnItemKeyChanged(Key16 key, Key16? oldKey)
        {
            if (oldKey != null)
            {
                // Only the item that still carries the old key is refreshed; when oldKey is null
                // nothing happens.
                InternalItems.FirstOrDefault(itm => itm.Key.Equals(oldKey.Value.Key))?.UpdateDataItem();
            }
        }

        /// <summary>
        /// Called before an item is deleted.
        /// </summary>
        protected virtual void OnItemRemoved(Key16 key)
        {
            var item = InternalItems.FirstOrDefault(itm => itm.Key.Equals(key.Key));

            if (item != null)
            {
                // The item is taken out of InternalItems and cleaned up. The main item is notified
                // after that, and GetMainItemOfItem still finds it because only the sub item was
                // removed.
                Factory.RemoveSyncToUiThread(InternalItems, item);
                (item as TableRepositoryItem<TTable>)?.Cleanup();

                if (item.IsSubItem)
                {
                    (GetMainItemOfItem(item) as TableRepositoryItem<TTable>)?.OnSubItemsChanged();
                }
            }
        }

        /// <summary>
        /// With forcedSubNumber 0 the table supplies the next free sub key for previousKey.
        /// Otherwise the key is built from previousKey's main number and the forced number; for a
        /// Yci table with forcedSubNumber 3 this is CreateYciKey(GetYcIndex(), 3). Table kinds not
        /// listed return Key16.Empty.
        /// </summary>
        protected Key16 CreateNewSubKey(Key16 previousKey, ushort forcedSubNumber)
        {
            switch (TableKind)
            {
                case TableKind.RangeAttribute:
                    return forcedSubNumber == 0
                        ? ((ITableRefRangeAttribute)DataTable).GetNextFreeSubKey(previousKey)
                        : previousKey.CreateRangeAttributeKey(previousKey.GetRangeAttributeMainNumber(), forcedSubNumber);
                case TableKind.Yci:
                    return forcedSubNumber == 0
                        ? ((ITableYci)DataTable).GetNextFreeSubKey(previousKey)
                        : previousKey.CreateYciKey(previousKey.GetYcIndex(), forcedSubNumber);
                case TableKind.Ydi:
                    return forcedSubNumber == 0
                        ? ((ITableYdi)DataTable).GetNextFreeSubKey(previousKey)
                        : previousKey.CreateYdiKey(previousKey.GetYdIndex(), forcedSubNumber);
                case TableKind.Order:
                    return forcedSubNumber == 0
                        ? ((ITableOrder)DataTable).GetNextFreeSubKey(previousKey)
                        : previousKey.CreateOrderKey(previousKey.GetKnittingRangeTypeMainNumber(), forcedSubNumber);
            }

            return Key16.Empty;
        }

        protected ushort GetSubNumber(Key16 key)
        {
            // The main number is discarded.
            DataTable.GetMainAndSubNumber(key, out var mainNumber, out var subNumber);

            return subNumber;
        }

        #endregion
    }
}
