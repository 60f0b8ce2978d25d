namespace Lanvemex.Components.Data.PatternData.Tables
{
    using System;
    using System.Linq;
    using Lanvemex.Vision.Data.PatternData.Tables;
    using A;

    /// <summary>
    /// The item ref racking correction table class
    /// </summary>
    internal sealed class TableRefRackingCorrection : TableRefParameterBase<ITableItemRefRackingCorrection>, ITableRefRackingCorrection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableRefRackingCorrection"/> class.
        /// </summary>
        /// <param name="dataPresenter">The data presenter.</param>
        public TableRefRackingCorrection(ITableDataPresenter dataPresenter) : base(dataPresenter)
        {
        }

        /// <summary>
        /// Create an new item
        /// </summary>
        /// <returns>An instance of a new item</returns>
        public override ITableItemRefRackingCorrection CreateItem()
        {
            return new TableItemRefRackingCorrection(null);
        }

        /// <summary>
        /// Gets the table table kind.
        /// </summary>
        /// <value>
        /// The racking correction table kind.
        /// </value>
        public override TableKind Kind => TableKind.RackingCorrection;

        /// <summary>
        /// get next free vci index.
        /// </summary>
        /// <returns>next free index for the item</returns>
        public ushort? GetNextFreeVCIIndex()
        {
            // An empty table always starts the value index at 1 without scanning.
            if (this.Count == 0)
            {
                return 0x1;
            }

            // Value indexes are searched from 1 through 50 and the lowest one not used by any item
            // is returned, so gaps left by removed items are reused first.
            for (var index = (ushort)1; index <= 50; ++index)
            {
                if (this.All(a => a.VciIndex != index))
                {
                    return index;
                }
            }

            // Null means all 50 value indexes are taken; callers must handle it.
            return null;
        }

        /// <summary>
        /// Gets the next index by item type.
        /// </summary>
        /// <param name="itemType">Type of the item.</param>
        /// <returns>next free index for the given item type</returns>
        public ushort GetNextSortIndexByType(TableItemRackingCorrectionType itemType)
        {
            // With no items the sort index is always 1.
            if (this.Count > 0)
            {
                // An item matches when its type equals the requested type or contains all of its
                // flag bits, so combined types count toward each single type they include.
                var list = this.Where(a => (a.ItemType == itemType || (a.ItemType & itemType) == itemType)).ToList();
                // Without a matching item the sort index is 1.
                if (list.Count > 0)
                {
                    // Example: matching sort indexes 2 and 5 give 6. The ushort cast wraps 65535 +
                    // 1 to 0.
                    return (ushort)(list.Max(a => a.SortIndex) + 1);
                }
            }

            return 1;
        }

        /// <summary>
        /// add item to list
        /// </summary>
        /// <param name="item">item to add</param>
        /// <returns>true = no problem false = sort index alrealdy exist</returns>
        public override bool Add(ITableItemRefRackingCorrection item)
        {
            // if the index is 0 -> calculate new index
            if (item.SortIndex == 0)
            {
                // Only a zero sort index is replaced; a caller-set value is passed on unchanged.
                item.SortIndex = this.GetNextSortIndexByType(item.ItemType);
            }

            return base.Add(item);
        }
    }
}
