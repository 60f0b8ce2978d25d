namespace Lanvemex.Components.Data.PatternData.Tables
{
    using System;
    using System.Linq;
    using Lanvemex.Vision.Data.PatternData.Tables;
    using Lanvemex.Vision.Process;

    /// <summary>
    /// The item reference reclaiming table class
    /// </summary>
    internal sealed class TableRefReclaiming : TableRefParameterBase<ITableItemRefReclaiming>, ITableRefReclaiming
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableRefReclaiming"/> class.
        /// </summary>
        /// <param name="dataPresenter">The data presenter.</param>
        public TableRefReclaiming(ITableDataPresenter dataPresenter) : base(dataPresenter)
        {
        }

        /// <summary>
        /// Create an new item
        /// </summary>
        /// <returns>An instance of a new item</returns>
        public override ITableItemRefReclaiming CreateItem()
        {
            return new TableItemRefReclaiming(null);
        }

        /// <summary>
        /// Gets the table table kind.
        /// </summary>
        /// <value>
        /// The reclaiming table kind.
        /// </value>
        public override TableKind Kind => TableKind.Reclaiming;

        /// <summary>
        /// get next free pnp index.
        /// </summary>
        /// <returns>next free index for the item</returns>
        public ushort? GetNextFreePNPIndex()
        {
            // PNP indexes are searched from 1 through 60 and the lowest unused one is returned; an
            // empty table gives 1.
            for (var index = (ushort)1; index <= 60; ++index)
            {
                if (this.All(a => a.PnpIndex != index))
                {
                    return index;
                }
            }

            // Null means all 60 PNP indexes are used.
            return null;
        }

        /// <summary>
        /// Gets the next index by item type.
        /// </summary>
        /// <param name="itemType">Type of the item.</param>
        /// <returns>next free index for the given item type</returns>
        public ushort GetNextSortIndexByType(TableItemReclaimingType itemType)
        {
            // With no items the sort index is always 1.
            if (this.Count > 0)
            {
                // Matches items of the same type or whose type includes every flag bit of the
                // requested type.
                var list = this.Where(a => a.ItemType == itemType || (a.ItemType & itemType) == itemType).ToList();
                // With no matching item the index is 1, so the next index is only derived from one or
                // more matches.
                if (list.Count > 0)
                {
                    // Example: matching sort indexes 3 and 4 give 5; 65535 wraps to 0 after the
                    // ushort cast.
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
        public override bool Add(ITableItemRefReclaiming item)
        {
            // if the index is 0 -> calculate new index
            if (item.SortIndex == 0)
            {
                // A zero sort index is filled in per type before the base add runs.
                item.SortIndex = this.GetNextSortIndexByType(item.ItemType);
            }

            return base.Add(item);
        }
    }
}
