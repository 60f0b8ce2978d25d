namespace Lanvemex.Components.Data.PatternData.Tables
{
    using System;
    using System.Linq;
    using Lanvemex.Components.Data.PatternData;
    using A;
    using Lanvemex.Components.Data.PatternData.Properties;
    using Melnoro.PatternData.Tables.Releasables_2_3_0;

    /// <summary>
    /// The item ref row sintral function call table
    /// </summary>
    internal sealed class TableRefRowSintralFunctionCall : TableRefCollection<ITableItemRefRowSintralFunctionCall>, ITableRefRowSintralFunctionCall
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableRefRowSintralFunctionCall" /> class.
        /// </summary>
        /// <param name="dataPresenter">The data presenter.</param>
        public TableRefRowSintralFunctionCall(ITableDataPresenter dataPresenter)
            : base(dataPresenter)
        {
        }

        /// <summary>
        /// Create an new item
        /// </summary>
        /// <returns>An instance of a new item</returns>
        public override ITableItemRefRowSintralFunctionCall CreateItem()
        {
            return new Item_RefRow_SintralFunctionCall(null);
        }

        /// <summary>
        /// Gets the table table kind.
        /// </summary>
        /// <value>
        /// The row sintral function call table kind.
        /// </value>
        public override TableKind Kind => TableKind.RowSintralFunctionCall;

        /// <summary>
        /// gets the next free key.
        /// </summary>
        /// <returns>next free key</returns>
        /// <exception cref="ApplicationException">The table reference TableRefRowSintralFunctionCall is full</exception>
        public Key16 GetNextFreeKey()
        {
            // Only keys 1 to 3 exist in this table; the lowest free one is returned.
            for (ushort key = 1; key < 4; ++key)
            {
                if (!this.ContainsKey(Key16.CreateMainKey(key)))
                {
                    // The result is new Key16(key), while the lookup used CreateMainKey(key).
                    return new Key16(key);
                }
            }

            // A full table throws rather than returning an invalid key.
            throw new ApplicationException(Resources.TableRefFull);
        }

        /// <summary>
        /// Gets the next free sort index.
        /// </summary>
        /// <returns>next free index</returns>
        public ushort GetNextSortIndex()
        {
            // An empty table starts at sort index 1.
            if (this.Count > 0)
            {
                // Next sort index is the highest existing one plus 1, so gaps are not reused.
                // Example: 1, 4 give 5; 65535 wraps to 0.
                return (ushort)(this.Cast<ITableItemRefRowSintralFunctionCall>().Max(a => a.SortIndex) + 1);
            }

            return 1;
        }

        /// <summary>
        /// add item to list
        /// </summary>
        /// <param name="item">item to add</param>
        /// <returns>true = no problem false = key alrealdy exist</returns>
        public override bool Add(ITableItemRefRowSintralFunctionCall item)
        {
            // if the index is 0 -> calculate new index
            if (item.SortIndex == 0)
            {
                // Only a zero sort index is replaced before the base add.
                item.SortIndex = this.GetNextSortIndex();
            }

            return base.Add(item);
        }
    }
}
