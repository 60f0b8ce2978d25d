/*
 * Table of background-image items keyed by Key16 that creates blank items for its collection base,
 * reports its kind, and finds the lowest unused main key.
 */
namespace Lanvemex.Vision.Data.PatternData.Tables
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using A;

    [NoApplicationDifference]
    internal sealed class TableRefBackgroundImage : TableRefCollection<ITableItemRefBackgroundImage>, ITableRefBackgroundImage, ITableRefBase<ITableItemRefBackgroundImage>, ITableRefBase, IEnumerable, IDataContractRef, IDataContract, ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, IEnumerable<ITableItemRefBackgroundImage>
    {
        public TableRefBackgroundImage(ITableDataPresenter presenter) : base(presenter)
        {
        }

        public override ITableItemRefBackgroundImage CreateItem()
        {
            return new TableItemRefBackgroundImage(null);
        }

        public override TableKind Kind
        {
            get
            {
                return TableKind.BackgroundImages;
            }
        }

        /// <summary>
        /// Tries main keys 0 to 65534 in order, each paired with sub key 0, and returns the first
        /// one ContainsKey misses, so with 0 and 1 taken it gives 2; if all are taken it returns a
        /// default Key16.
        /// </summary>
        public Key16 GetNextFreeMainKey()
        {
            Key16 key = new Key16();
            for (ushort i = 0; i < ushort.MaxValue; i = (ushort)(i + 1))
            {
                key = Key16.Empty.CreateKey16FromMainAndSubKey(i, 0);
                if (!this.ContainsKey(key))
                    return key;
            }
            return new Key16();
        }
    }
}
