namespace Lanvemex.Components.Data.PatternData.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using Lanvemex.Components.Data.PatternData;
    using A;
    using Lanvemex.Vision.Metric.Figures;

    /// <summary>
    /// The item ref global sintral function call table definition.
    /// </summary>
    internal sealed class TableRefGlobalSintralFunctionCall : TableRefCollection<ITableItemRefGlobalSintralFunctionCall>, ITableRefGlobalSintralFunctionCall
    {
        /// <summary>
        /// maximum number of sub keys per main key.
        /// </summary>
        private const ushort MaxSubKeys = 100;

        /// <summary>
        /// Number of previously allowed sub keys per main key.
        /// </summary>
        private const ushort OldMaxSubKeys = 99;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableRefGlobalSintralFunctionCall"/> class.
        /// </summary>
        /// <param name="dataPresenter">The data presenter.</param>
        public TableRefGlobalSintralFunctionCall(ITableDataPresenter dataPresenter)
            : base(dataPresenter)
        {
        }

        /// <summary>
        /// Create an new item
        /// </summary>
        /// <returns>An instance of a new item</returns>
        public override ITableItemRefGlobalSintralFunctionCall CreateItem()
        {
            return new TableItemRefGlobalSintralFunctionCall(null);
        }

        /// <summary>
        /// Gets the table table kind.
        /// </summary>
        /// <value>
        /// The global sintral function call table kind.
        /// </value>
        public override TableKind Kind => TableKind.GlobalSintralFunctionCall;

        /// <summary>
        /// Gets the next free main key.
        /// </summary>
        /// <returns>next free main key</returns>
        public Key16 GetNextFreeMainKey()
        {
            Key16 newKey;

            // Only majors 1 and 101 are tried, so at most two main keys exist.
            for (ushort major = 1; major <= 200; major += 100)
            {
                // A main key is free when its sub key 1 is unused.
                if (!this.ContainsKey(newKey = Key16.Empty.CreateKey16FromMainAndSubKey(major, 1)))
                {
                    return newKey;
                }
            }

            // Invalid means sub key 1 is used under both majors.
            return Key16.Invalid;
        }

        /// <summary>
        /// Gets the next free sub key.
        /// </summary>
        /// <param name="mainKey">The main key.</param>
        /// <returns>next free sub key</returns>
        public Key16 GetNextFreeSubKey(Key16 mainKey)
        {
            var newKey = Key16.Invalid;
            // Only the major part of the given key is used.
            var major = mainKey.MainKey;

            // Sub keys 1 through 100 are searched; the lowest free one is returned.
            for (ushort sub = 1; sub <= 100; ++sub)
            {
                if (this.ContainsKey(newKey = Key16.Empty.CreateKey16FromMainAndSubKey(major, sub)))
                {
                    continue;
                }

                return newKey;
            }

            // Invalid means all 100 sub keys under this major are used.
            return Key16.Invalid;
        }

        /// <summary>
        /// Gets the items by group.
        /// </summary>
        /// <param name="groupIndex">The group index.</param>
        /// <returns>list of items</returns>
        public IEnumerable<ITableItemRefGlobalSintralFunctionCall> GetItemsByGroup(GlobalSintralGroupMainIndex groupIndex)
        {
            return this.Where(a => groupIndex == a.GroupIndex);
        }
    }
}
