namespace Lanvemex.Components.Data.PatternData.Tables
{
    using System;
    using System.Linq;
    using Lanvemex.Components.Data.PatternData;
    using A;
    using Lanvemex.Components.Data.PatternData.Properties;
    using Lanvemex.Vision.Data;

    /// <summary>
    /// The item ref sintral printer table definition.
    /// </summary>
    internal sealed class TableRefSintralPrint : TableRefCollection<ITableItemRefSintralPrint>, ITableRefSintralPrint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableRefSintralPrint"/> class.
        /// </summary>
        /// <param name="dataPresenter">The data presenter.</param>
        public TableRefSintralPrint(ITableDataPresenter dataPresenter)
            : base(dataPresenter)
        {
        }

        /// <summary>
        /// Create an new item
        /// </summary>
        /// <returns>An instance of a new item</returns>
        public override ITableItemRefSintralPrint CreateItem()
        {
            return new SintralPrintTableItemRef(null);
        }

        /// <summary>
        /// Gets the table table kind.
        /// </summary>
        /// <value>
        /// The sintral print table kind.
        /// </value>
        public override TableKind Kind => TableKind.SintralPrint;

        /// <summary>
        /// Gets the next free key.
        /// </summary>
        /// <returns>next free key</returns>
        /// <exception cref="ApplicationException">The table reference TableRefSintralPrint is full</exception>
        public Key16 GetNextFreeKey()
        {
            // Only keys 1 to 3 exist; the lowest free one is returned.
            for (ushort key = 1; key < 4; ++key)
            {
                if (!this.ContainsKey(Key16.CreateMainKey(key)))
                {
                    // Returned as new Key16(key), while the lookup used CreateMainKey(key).
                    return new Key16(key);
                }
            }

            // A full table throws instead of returning an invalid key.
            throw new ApplicationException(Resources.TableRefFull);
        }

        /// <summary>
        /// Gets the next free sort index.
        /// </summary>
        /// <returns>next free sort index</returns>
        public ushort GetNextSortIndex()
        {
            // An empty table starts at sort index 1.
            if (this.Count > 0)
            {
                // Highest existing sort index plus 1, so gaps stay unused. Example: 2, 7 give 8;
                // 65535 wraps to 0.
                return (ushort)(this.Cast<ITableItemRefSintralPrint>().Max(a => a.SortIndex) + 1);
            }

            return 1;
        }

        /// <summary>
        /// add item to list
        /// </summary>
        /// <param name="item">item to add</param>
        /// <returns>true = no problem false = sort index alrealdy exist</returns>
        public override bool Add(ITableItemRefSintralPrint item)
        {
            // if the index is 0 -> calculate new index
            if (item.SortIndex == 0)
            {
                // Only a zero sort index is filled in before the base add.
                item.SortIndex = this.GetNextSortIndex();
            }

            return base.Add(item);
        }
    }
}
