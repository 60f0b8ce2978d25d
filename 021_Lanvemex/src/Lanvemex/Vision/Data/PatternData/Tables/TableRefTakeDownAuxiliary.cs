/*
 * Table of take-down auxiliary items that are keyed through the parameter base, with a search for
 * a free WPF index and per-type sort numbering that Add applies to items whose sort index is 0.
 */
namespace Lanvemex.Vision.Data.PatternData.Tables
{
    using Dalranix.Vision.Data;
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
    internal sealed class TableRefTakeDownAuxiliary : TableRefParameterBase<ITableItemRefTakeDownAuxiliary>, ITableRefTakeDownAuxiliary, ITableRefParameterBase<ITableItemRefTakeDownAuxiliary>, ITableRefParameterBase, ITableRefBase, IEnumerable, IDataContractRef, IDataContract, ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, ITableRefBase<ITableItemRefTakeDownAuxiliary>, IEnumerable<ITableItemRefTakeDownAuxiliary>
    {
        public TableRefTakeDownAuxiliary(ITableDataPresenter presenter) : base(presenter)
        {
        }

        public override ITableItemRefTakeDownAuxiliary CreateItem()
        {
            return new TableItemRefTakeDownAuxiliary(null);
        }

        public override TableKind Kind
        {
            get
            {
                return TableKind.TakeDownAuxiliary;
            }
        }

        /// <summary>
        /// Same scan as in the sibling tables: 1 for an empty table, else the lowest of 1 to 9999
        /// not held as WPFIndex by any item, or null when all are taken.
        /// </summary>
        public ushort? GetNextFreeWPFIndex()
        {
            if (base.Count == 0)
            {
                return 1;
            }
            for (ushort index = 1; index <= 0x270f; index = (ushort)(index + 1))
            {
                if (this.All<ITableItemRefTakeDownAuxiliary>(item => (item.WPFIndex == index) == false))
                    return new ushort?(index);
            }
            return null;
        }

        /// <summary>
        /// Filters items by ItemType and returns their largest SortIndex plus one; sort indexes 1
        /// and 2 give 3, and a type with no items gives 0.
        /// </summary>
        public ushort GetNextSortIndexByType(TableItemTakeDownAuxiliaryType itemType)
        {
            if (base.Count > 0)
            {
                List<ITableItemRefTakeDownAuxiliary> source = this.Where<ITableItemRefTakeDownAuxiliary>(item => item.ItemType == itemType).ToList<ITableItemRefTakeDownAuxiliary>();
                if (source.Count > 0)
                {
                    return (ushort)(source.Max<ITableItemRefTakeDownAuxiliary, ushort>(item => item.SortIndex) + 1);
                }
            }
            return 0;
        }

        /// <summary>
        /// Only sort index 0 is replaced, so an index the caller set is kept even if another item
        /// of the type already has it.
        /// </summary>
        public override bool Add(ITableItemRefTakeDownAuxiliary item)
        {
            if (item.SortIndex == 0)
            {
                item.SortIndex = this.GetNextSortIndexByType(item.ItemType);
            }
            return base.Add(item);
        }
    }
}
