/*
 * Wraps a table data item as a view model. Each property reads straight from the data item. A
 * setter writes only when the new value differs, and it does so inside a SetViewModelValue
 * transaction through TransactionManagerHelper. Ordering, equality, copying, loading and saving
 * either compare keys or pass the call on to the data item. The generic subclass reads the same
 * field, typed as the concrete data item, and keeps the parent table view model it receives at
 * construction.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Xml.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract partial class TableItemRefBaseViewModel : RepositoryItem, ITableItemRefBaseViewModel
    {
        /// <summary>
        /// Backing store for both DataItem properties: the generic subclass reads and writes this
        /// same field, so the base and typed views never disagree.
        /// </summary>
        protected ITableItemRefBase dataItem;

        protected TableItemRefBaseViewModel(ITableItemRefBase tableDataItem)
        {
            DataItem = tableDataItem;
        }

        public ITableItemRefBase DataItem
        {
            get => dataItem;
            set => dataItem = value;
        }

        /// <summary>
        /// Determines if this item is used for inspections.
        /// </summary>
        public bool IsUsed
        {
            get => DataItem.IsUsed;
            set
            {
                // An unchanged value opens no transaction; the same compare-then-transaction
                // pattern recurs in every setter below.
                if (IsUsed != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.IsUsed = value);
                }
            }
        }

        /// <summary>
        /// Determines if this item is used for pattern/grading data.
        /// </summary>
        public bool IsUsedForSave
        {
            get => DataItem.IsUsedForSave;
            set
            {
                if (IsUsedForSave != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.IsUsedForSave = value);
                }
            }
        }

        /// <summary>
        /// Unique Key of this entity.
        /// </summary>
        public Key16 Key
        {
            get => DataItem.Key;
            set
            {
                // Only the inner Key values are compared, so assigning a Key16 with the same Key
                // value does nothing.
                if (Key.Key != value.Key)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetViewModelValue, () => DataItem.Key = value);
                }
            }
        }

        public TableKind Kind => DataItem.Kind;

        /// <summary>
        /// Nulls sort first: two nulls give 0, a null first item gives -1 and a null second item
        /// gives 1; otherwise keys decide.
        /// </summary>
        public int CompareItemsByKey(ITableRepositoryItem item1, ITableRepositoryItem item2)
        {
            if (item1 == null)
            {
                if (item2 == null)
                    return 0;
                return -1;
            }

            if (item2 == null)
                return 1;

            return item1.Key.CompareTo(item2.Key);
        }

        /// <summary>
        /// Orders by key, as <see cref="CompareItemsByKey"/> does; null and objects that are no
        /// table items come before any item.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            ITableItemRefBaseViewModel other = obj as ITableItemRefBaseViewModel;
            return other == null ? 1 : Key.CompareTo(other.Key);
        }

        public void CopyTo(ITableItemRefBase copyToItem, bool withKey)
        {
            DataItem.CopyTo(copyToItem, withKey);
        }

        public bool Equals(ITableRepositoryItem other)
        {
            // Equality rests on the key alone; no other property is compared.
            return Key.Equals(other.Key);
        }

        public bool Load(XElement node)
        {
            return DataItem.Load(node);
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return DataItem.Save(schema, targetNode);
        }
    }

    public abstract class TableItemRefBaseViewModel<TViewModel, TDataTableItem> : TableItemRefBaseViewModel, ITableItemRefBaseViewModel<TDataTableItem>
        where TViewModel : TableRefBaseViewModel
        where TDataTableItem : ITableItemRefBase
    {
        protected TableItemRefBaseViewModel(TViewModel parentViewModel, TDataTableItem tableDataItem) : base(tableDataItem)
        {
            ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// Hides the base DataItem, so callers holding the base type still get it as
        /// ITableItemRefBase.
        /// </summary>
        public new TDataTableItem DataItem
        {
            // The cast holds because the constructor stores a TDataTableItem; a value of another
            // type assigned through the base setter would make this read throw
            // InvalidCastException.
            get => (TDataTableItem)dataItem;
            set => dataItem = value;
        }

        public TViewModel ParentViewModel { get; }
    }
}
