namespace Lanvemex.Components.Data.PatternData.Tables
{
    using Lanvemex.Components.Data.PatternData;
    using A;

    /// <summary>
    /// The item ref row range mark setter reference table.
    /// </summary>
    internal sealed class TableRefRowRangeMark : TableRefCollection<ITableItemRefRowRangeMark>, ITableRefRowRangeMark
    {
        /// <summary>
        /// Number of previously allowed row range marks.
        /// </summary>
        private const ushort MaxItems = 19;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableRefRowRangeMark"/> class.
        /// </summary>
        /// <param name="dataPresenter">The data presenter.</param>
        public TableRefRowRangeMark(ITableDataPresenter dataPresenter)
            : base(dataPresenter)
        {
        }

        /// <summary>
        /// Create an new item
        /// </summary>
        /// <returns>An instance of a new item</returns>
        public override ITableItemRefRowRangeMark CreateItem()
        {
            return new TableItemRefRowRangeMark(null);
        }

        /// <summary>
        /// Gets the table table kind.
        /// </summary>
        /// <value>
        /// The row range mark table kind.
        /// </value>
        public override TableKind Kind => TableKind.RowRangeMark;

        /// <summary>
        /// Gets the next free sub key.
        /// </summary>
        /// <param name="mainKey">The main key.</param>
        /// <returns>next free sub key</returns>
        public Key16 GetNextFreeSubKey(Key16 mainKey)
        {
            var newKey = Key16.Invalid;
            // Only the major part of the given key is used.
            var main = mainKey.MainKey;

            // At most 9 sub keys per main key; the lowest free one is returned.
            for (ushort sub = 1; sub <= 9; ++sub)
            {
                if (this.ContainsKey(newKey = Key16.Empty.CreateKey16FromMainAndSubKey(main, sub)))
                {
                    continue;
                }

                return newKey;
            }

            // Invalid means sub keys 1 to 9 are all used under this major.
            return Key16.Invalid;
        }

        /// <summary>
        /// Gets the next free main key.
        /// </summary>
        /// <returns>next free main key</returns>
        public Key16 GetNextFreeMainKey()
        {
            Key16 newKey;

            // Main keys step by 20: 1, 21, 41 up to 241, giving 13 possible main keys.
            for (ushort major = 1; major <= 250; major += 20)
            {
                // A main key is free when its sub key 1 is unused.
                if (!this.ContainsKey(newKey = Key16.Empty.CreateKey16FromMainAndSubKey(major, 1)))
                {
                    return newKey;
                }
            }

            // Invalid means sub key 1 is taken under all 13 majors.
            return Key16.Invalid;
        }
    }
}
