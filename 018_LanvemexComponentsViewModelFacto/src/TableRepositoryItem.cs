/*
 * Wraps one table row as a bindable view-model item. Reads go to the cached read-only Item. Each
 * setter checks for a real change, writes into a writable copy that ItemRw gets from
 * Item.GetWriteable, stores it through ApplyItemToData and raises the property notifications.
 * ApplyItemToData writes inside a WeakTransactionUnit and then makes the written copy the new
 * cached Item; this also drops the writable copy, so the next write starts from a fresh one. Key
 * changes take a separate branch there, which renames a sub row or copies a main row.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Media;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract class TableRepositoryItem<TTable> : RepositoryItem, ITableRepositoryItem, ITableItemBaseRw, IDataContract, ILanvemexCloneable<ITableItemBaseRw>, IComparable, IEquatable<ITableRepositoryItem>
        where TTable : ITable
    {
        #region Fields

        private ITableItemBase item;
        /// <summary>
        /// Writable copy of item, created on first write by ItemRw and cleared whenever Item is
        /// assigned.
        /// </summary>
        private ITableItemBaseRw itemRw;

        #endregion

        #region Constructors

        protected TableRepositoryItem(TTable table, ITableItemBase tableItem)
        {
            Table = table;
            item = tableItem;
        }

        #endregion

        #region Properties

        #region IRepositoryItem Members

        /// <summary>
        /// Nothing is released here; TableRepository calls this after taking the item out of its
        /// collection.
        /// </summary>
        public override void Cleanup()
        {
        }

        #endregion

        #region ITableDataService<TableItem> Members

        /// <summary>
        /// The stored description goes through TranslationManager.GetTextByGID, so the setter
        /// compares against the translated text. DisplayText is raised with it because it mirrors
        /// Description.
        /// </summary>
        public virtual string Description
        {
            get { return TranslationManager.GetTextByGID(Item.Description); }
            set
            {
                if (Description != value)
                {
                    ItemRw.Description = value;

                    ApplyItemToData();

                    OnPropertyChanged(() => DisplayText);
                    OnAutoPropertyChanged("Description");
                }
            }
        }

        public string DisplayText => Description;

        /// <summary>
        /// A direct value gets MainIndex + 1, so MainIndex 4 gives 5; every other item gives 0.
        /// </summary>
        public ushort DirectIndex => Item.IsDirectValue ? (ushort)(MainIndex + 1) : (ushort)0;

        /// <summary>
        /// Sub items always report false; for a main item the table is asked by key.
        /// </summary>
        public bool HasSubItems => IsMainItem && Table.HasSubItems(Key);

        public Color IndicatorColor => ItemColor.Color;

        public string IndicatorIconResource { get; set; }

        /// <summary>
        ///     Index which should be shown in the list. Either it simply shows the main name or a sub.name number pair.
        /// </summary>
        public virtual string IndicatorText
        {
            // A direct value shows nothing. A sub item with MainIndex 3 and SubIndex 2 shows
            // "3/2", and a main item with MainIndex 3 shows "3" in invariant format.
            get
            {
                if (IsDirectValue)
                {
                    return string.Empty;
                }
                
                if (IsSubItem)
                {
                    return MainIndex + "/" + SubIndex;
                }

                return MainIndex.ToString(CultureInfo.InvariantCulture);
            }
        }

        public bool IsAutomatic
        {
            get { return Item.IsAutomatic; }
            set
            {
                // The same pattern as the other flag setters: stop if unchanged, change the
                // writable copy, store it, then raise the notification.
                if (IsAutomatic != value)
                {
                    ItemRw.IsAutomatic = value;

                    ApplyItemToData();

                    OnAutoPropertyChanged("IsAutomatic");
                }
            }
        }

        public bool IsDirectValue => Item.IsDirectValue;

        public bool IsFavorite
        {
            get { return Item.IsFavorite; }
            set
            {
                if (IsFavorite != value)
                {
                    ItemRw.IsFavorite = value;

                    ApplyItemToData();

                    OnAutoPropertyChanged("IsFavorite");
                }
            }
        }

        public bool IsMainItem => !Item.IsSubItem;

        public bool IsOverwritable
        {
            get { return Item.IsOverwritable; }
            set
            {
                if (IsOverwritable != value)
                {
                    ItemRw.IsOverwritable = value;

                    ApplyItemToData();

                    OnAutoPropertyChanged("IsOverwritable");
                }
            }
        }

        public bool IsReadOnly
        {
            get { return Item.IsReadOnly; }
            set
            {
                if (IsReadOnly != value)
                {
                    ItemRw.IsReadOnly = value;

                    ApplyItemToData();

                    OnAutoPropertyChanged("IsReadOnly");
                }
            }
        }

        public virtual bool IsSintral
        {
            get { return Item.IsSintral; }
            set
            {
                if (IsSintral != value)
                {
                    ItemRw.IsSintral = value;

                    ApplyItemToData();

                    OnAutoPropertyChanged("IsSintral");
                }
            }
        }

        /// <summary>
        /// Reads the field directly, unlike IsMainItem, so an override of Item is not consulted
        /// here.
        /// </summary>
        public bool IsSubItem => item.IsSubItem;

        public bool IsUsed
        {
            get { return Item.IsUsed; }
            set
            {
                if (IsUsed != value)
                {
                    ItemRw.IsUsed = value;

                    ApplyItemToData();

                    OnAutoPropertyChanged("IsUsed");
                }
            }
        }

        public virtual ITableItemBase Item
        {
            get => item;
            set
            {
                item = value;
                // Clearing the writable copy makes ItemRw build a new one from the assigned item,
                // so an outdated copy is never written later.
                itemRw = null;
            }
        }

        public virtual DataColor ItemColor
        {
            get { return Item.ItemColor; }
            set
            {
                if (ItemColor != value)
                {
                    ItemRw.ItemColor = value;

                    ApplyItemToData();

                    OnAutoPropertyChanged("ItemColor");
                    // IndicatorColor is derived from ItemColor, so both are raised.
                    OnPropertyChanged(() => IndicatorColor);
                }
            }
        }

        public Key16 Key
        {
            get { return Item.Key; }
            set
            {
                // The new key is set on the writeable copy before ApplyItemToData, which reads the
                // old key from the cached item.
                ItemRw.Key = value;
                
                // There is no equality check, so applying and the notification happen even when
                // the key is unchanged. The key branch of ApplyItemToData decides whether the row
                // is renamed or copied.
                ApplyItemToData(value);
                
                OnAutoPropertyChanged("Key");
            }
        }

        public TableKind Kind => Item.Kind;

        public ushort MainIndex => Item.MainIndex;

        public virtual ushort? SubIndex
        {
            get { return Item.SubIndex; }
            set
            {
                // A null value is ignored. A different sub index becomes a key through CreateKey,
                // goes through the key branch of ApplyItemToData, and then Key and SubIndex are
                // raised.
                if (value != null)
                {
                    ushort subIndex = (ushort) value;

                    if (Item.SubIndex != subIndex)
                    {
                        Key16 newKey = CreateKey(subIndex);

                        ApplyItemToData(newKey);

                        OnPropertyChanged(() => Key);
                        OnAutoPropertyChanged("SubIndex");
                    }
                }
            }
        }

        /// <summary>
        /// Created on first use and reused until Item is replaced.
        /// </summary>
        protected virtual ITableItemBaseRw ItemRw => itemRw ?? (itemRw = Item.GetWriteable());

        protected TTable Table { get; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// This method updates the item of this dataservice from the data container of TableData.Container.
        /// </summary>
        public abstract void UpdateDataItem();

        public ITableItemBase AsReadOnly()
        {
            return Item;
        }

        /// <summary>
        /// Called when the language has been changed.
        /// </summary>
        public override void OnLanguageChanged()
        {
            OnPropertyChanged(() => Description);
            base.OnLanguageChanged();
        }

        /// <summary>
        /// The base version ignores subIndex and lets the table fill a fresh key passed by ref.
        /// </summary>
        public virtual Key16 CreateKey(ushort subIndex)
        {
            Key16 key = Key16.Empty;

            Table.GenerateKey(ref key);

            return key;
        }

        public int CompareItemsByKey(ITableRepositoryItem item1, ITableRepositoryItem item2)
        {
            // Null sorts before any item and two nulls compare equal; otherwise the Key16 ordering
            // decides.
            if (item1 == null)
            {
                return item2 == null ? 0 : -1;
            }
            else if (item2 == null)
            {
                return 1;
            }

            return item1.Key.CompareTo(item2.Key);
        }

        public int CompareTo(object obj)
        {
            // Anything that is not a TableRepositoryItem<TTable>, null included, throws
            // ArgumentException; matching items are compared by their rows.
            TableRepositoryItem<TTable> parameter = obj as TableRepositoryItem<TTable>;
            if (parameter != null)
            {
                return Item.CompareTo(parameter.Item);
            }

            throw new ArgumentException("obj is not a valid type");
        }

        public bool Equals(ITableRepositoryItem other)
        {
            // Equality is by key alone; other must not be null.
            return Key.Equals(other.Key);
        }

        public ITableItemBaseRw LanvemexClone()
        {
            return null;
        }

        public virtual void OnSubItemsChanged()
        {
            // TableRepository calls this when a sub item of this main item is added, changed or
            // removed.
            OnPropertyChanged(() => HasSubItems);
        }

        protected virtual void ApplyItemToData(Key16? newKey = null)
        {
            ITableItemBaseRw itemToBeApplied = ItemRw;

            WeakTransactionUnit transactionUnit = new WeakTransactionUnit(TransactionId.TableRepositoryItemChanged);

            // The old key comes from the cached Item, which still holds it even after the Key
            // setter has changed the writable copy.
            Key16 key = Item.Key;

            // Something is written only when the key really changes, the new key is free and the
            // old row exists. An unused sub row is renamed with ChangeKey, and a used sub row is
            // left alone. A main row is copied to a new row with the new key and IsUsed cleared,
            // and the old row stays. No other combination writes anything.
            if (newKey != null)
            {
                // key changed
                if (!newKey.Value.Equals(key.Key))
                {
                    bool existsNew = Table.ContainsKey(newKey.Value);
                    bool existsOld = Table.ContainsKey(key);

                    // doesn't exist / exists
                    if (!existsNew && existsOld)
                    {
                        if (itemToBeApplied.IsSubItem)
                        {
                            // change exists current key to new key
                            if (!itemToBeApplied.IsUsed)
                            {
                                Table.ChangeKey(key, newKey.Value);
                            }
                        }
                        else
                        {
                            // add new item with new key
                            ITableItemBaseRw newItem = Table.CreateItemFromBase();

                            itemToBeApplied.CopyTo(newItem);

                            newItem.IsUsed = false;
                            newItem.Key = newKey.Value;

                            Table.Set(newItem);
                        }
                    }
                }

                // exists /doesn't exist
                // => item doesn't exist anymore, don't to anything
            }
            else
            {
                // With no key change, the whole writable copy replaces the row.
                Table.Set(itemToBeApplied);
            }

            transactionUnit.Close();

            // set cached item to new version
            Item = (ITableItemBase) itemToBeApplied;
        }

        /// <summary>
        /// The wrapper does not serve these ITableItemBaseRw members: each one throws
        /// NotSupportedException and is hidden from the editor. Read the sub index through the
        /// nullable SubIndex property.
        /// </summary>
        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        ushort ITableItemBaseRw.SubIndex
        {
            get { throw new NotSupportedException(); }
        }

        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CopyTo(ITableItemBaseRw parameter)
        {
            throw new NotSupportedException();
        }

        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Clone()
        {
            throw new NotSupportedException();
        }

        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            throw new NotSupportedException();
        }

        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Load(XElement node)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
