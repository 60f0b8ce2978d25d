namespace Lanvemex.Components.Data.PatternData.Tables
{
    using System;
    using Lanvemex.Components.Data.PatternData;
    using A;

    /// <summary>
    /// The item ref range attribute table
    /// </summary>
    internal sealed class TableRefRangeAttribute : TableRefCollection<ITableItemRefRangeAttribute>, ITableRefRangeAttribute
    {
        /// <summary>
        /// Maximum number of sub keys per main key.
        /// </summary>
        private const ushort MaxSubKeys = 125;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableRefRangeAttribute"/> class.
        /// </summary>
        /// <param name="dataPresenter">The data presenter.</param>
        public TableRefRangeAttribute(ITableDataPresenter dataPresenter) : base(dataPresenter)
        {
        }

        /// <summary>
        /// Create an new item
        /// </summary>
        /// <returns>An instance of a new item</returns>
        public override ITableItemRefRangeAttribute CreateItem()
        {
            return new TableItemRefRangeAttribute(null);
        }

        /// <summary>
        /// Gets the table table kind.
        /// </summary>
        /// <value>
        /// The range table kind.
        /// </value>
        public override TableKind Kind => TableKind.RangeAttribute;

        /// <summary>
        /// Gets the next free sub key.
        /// </summary>
        /// <param name="mainKey">The main key.</param>
        /// <returns>Next free sub key for the given main key</returns>
        public Key16 GetNextFreeSubKey(Key16 mainKey)
        {
            var newKey = Key16.Invalid;
            // Only the major part of the given key is used; its sub part is ignored.
            var main = mainKey.MainKey;

            // Sub keys run from 1 through 125; the lowest free one for this major is returned.
            for (ushort sub = 1; sub <= 125; ++sub)
            {
                if (this.ContainsKey(newKey = Key16.Empty.CreateKey16FromMainAndSubKey(main, sub)))
                {
                    continue;
                }

                return newKey;
            }

            // Invalid means all 125 sub keys under this major are in use.
            return Key16.Invalid;
        }

        /// <summary>
        /// Next free main key
        /// </summary>
        /// <returns>first free main key</returns>
        public Key16 GetNextFreeMainKey()
        {
            Key16 newKey;

            // Main keys are odd majors 1, 3, 5 up to 249, so even majors are never handed out
            // here.
            for (ushort major = 1; major <= 250; major += 2)
            {
                // A main key counts as free when its first sub key, 1, is unused.
                if (!this.ContainsKey(newKey = Key16.Empty.CreateKey16FromMainAndSubKey(major, 1)))
                {
                    return newKey;
                }
            }

            // Invalid means sub key 1 is used under every odd major up to 249.
            return Key16.Invalid;
        }
    }
}
