/*
 * Table of cycle items with two numbering helpers over the parameter base: one finds the lowest
 * unused RS index, the other the next sort position within an item type, which Add applies to
 * items arriving with sort index 0.
 */
namespace Lanvemex.Vision.Data.PatternData.Tables
{
    using Lanvemex;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.IO;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    [NoApplicationDifference]
    internal sealed class TableRefCycle : TableRefParameterBase<ITableItemRefCycle>, ITableRefCycle, ITableRefParameterBase<ITableItemRefCycle>, ITableRefParameterBase, ITableRefBase, IEnumerable, IDataContractRef, IDataContract, ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, ITableRefBase<ITableItemRefCycle>, IEnumerable<ITableItemRefCycle>
    {
        public TableRefCycle(ITableDataPresenter presenter) : base(presenter)
        {
        }

        public override ITableItemRefCycle CreateItem()
        {
            return new TableItemRefCycle(null);
        }

        public override TableKind Kind
        {
            get
            {
                return TableKind.Cycle;
            }
        }

        /// <summary>
        /// An empty table gives 1; otherwise it tests 1 to 9999 in turn, walking all items each
        /// time, and returns the first value no item holds as RSIndex, e.g. 3 for items 1, 2 and 4,
        /// or null when none is free.
        /// </summary>
        public ushort? GetNextFreeRSIndex()
        {
            if (base.Count == 0)
            {
                return 1;
            }
            for (ushort index = 1; index <= 0x270f; index = (ushort)(index + 1))
            {
                if (this.All<ITableItemRefCycle>(item => (item.RSIndex == index) == false))
                    return new ushort?(index);
            }
            return null;
        }

        /// <summary>
        /// Largest SortIndex among items of the same type plus one, e.g. 3 and 7 give 8; with no
        /// item of that type the result is 0.
        /// </summary>
        public ushort GetNextSortIndexByType(TableItemCycleType itemType)
        {
            if (base.Count > 0)
            {
                List<ITableItemRefCycle> source = this.Where<ITableItemRefCycle>(item => item.ItemType == itemType).ToList<ITableItemRefCycle>();
                if (source.Count > 0)
                {
                    return (ushort)(source.Max<ITableItemRefCycle, ushort>(item => item.SortIndex) + 1);
                }
            }
            return 0;
        }

        public override bool Add(ITableItemRefCycle item)
        {
            // Because the helper also gives 0 for a type without items, the first item of a type
            // keeps sort index 0.
            if (item.SortIndex == 0)
            {
                item.SortIndex = this.GetNextSortIndexByType(item.ItemType);
            }
            return base.Add(item);
        }
    }
}
