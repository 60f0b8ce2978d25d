namespace Lanvemex.Components.Data.PatternData.Tables
{
    using Lanvemex.Components.Data.PatternData;
    using A;

    /// <summary>
    /// The item ref grading grouping parameter table
    /// </summary>
    internal sealed class TableRefGradingPointGrouping : TableRefCollection<ITableItemRefGradingPointGrouping>, ITableRefGradingPointGrouping
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableRefGradingPointGrouping"/> class.
        /// </summary>
        /// <param name="dataPresenter">The data presenter.</param>
        public TableRefGradingPointGrouping(ITableDataPresenter dataPresenter) : base(dataPresenter)
        {
        }

        /// <summary>
        /// Create an new item
        /// </summary>
        /// <returns>An instance of a new item</returns>
        public override ITableItemRefGradingPointGrouping CreateItem()
        {
            return new TableItemRefGradingPointGrouping(null);
        }

        /// <summary>
        /// Gets the table table kind.
        /// </summary>
        /// <value>
        /// The grading point grouping table kind.
        /// </value>
        public override TableKind Kind => TableKind.GradingPointGrouping;

        /// <summary>
        /// Gets the next free main key.
        /// </summary>
        /// <returns>first free free mainkey in the table</returns>
        public Key16 GetNextFreeMainKey()
        {
            // Only main keys 1 to 5 are tried; the lowest free one is returned.
            for (ushort i = 1; i < 6; ++i)
            {
                if (!this.ContainsKey(Key16.CreateMainKey(i)))
                {
                    // The free key is returned as new Key16(i), not as the CreateMainKey value
                    // used for the lookup.
                    return new Key16(i);
                }
            }

            // Invalid means all five main keys are taken.
            return Key16.Invalid;
        }
    }
}
