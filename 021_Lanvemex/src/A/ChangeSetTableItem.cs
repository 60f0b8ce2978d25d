namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Container class for a table item change.
    /// </summary>
    internal sealed class ChangeSetTableItem : IChangeSetTableItem,
        ITransactionChangeSet
    {
        /// <summary>
        /// The table kind
        /// </summary>
        private TableKind tableKind;

        /// <summary>
        /// The key
        /// </summary>
        private Key16 key;

        /// <summary>
        /// The change setting
        /// </summary>
        /// <value>
        /// The change setting.
        /// </value>
        private ChangeSet[] changeSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeSetTableItem"/> class.
        /// </summary>
        public ChangeSetTableItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="ChangeSetTableItem"/> class.
        /// </summary>
        /// <param name="tableKind">The table kind.</param>
        /// <param name="tableItemKey">The table item key.</param>
        /// <param name="itemChangeSet">The item change set.</param>
        internal static ChangeSetTableItem Create(TableKind tableKind, Key16 tableItemKey, IEnumerable<ChangeSet> itemChangeSet)
        {
            // The change sets are copied into an array, so later changes to the caller's sequence
            // do not affect this item.
            ChangeSetTableItem changeSetTableItem = new ChangeSetTableItem();
            changeSetTableItem.TableKind = tableKind;
            changeSetTableItem.Key = tableItemKey;
            // A null sequence throws here from ToArray.
            changeSetTableItem.ChangeSet = itemChangeSet.ToArray();
            return changeSetTableItem;
        }

        /// <summary>
        /// Gets the kind of the table.
        /// </summary>
        /// <value>
        /// The kind of the table.
        /// </value>
        public TableKind TableKind
        {
            get => this.tableKind;

            // The setters are private so that an item is filled only through Create and stays
            // fixed afterwards.
            private set => this.tableKind = value;
        }

        /// <summary>
        /// Gets the key of the item.
        /// </summary>
        /// <value>
        /// The key of the item.
        /// </value>
        public Key16 Key
        {
            get => this.key;

            private set => this.key = value;
        }

        /// <summary>
        /// Gets the change.
        /// </summary>
        /// <value>
        /// The change.
        /// </value>
        public ChangeSet[] ChangeSet
        {
            get => this.changeSet;

            private set => this.changeSet = value;
        }
    }
}
