/*
 * Table of stitch-length items with the same numbering helpers as the other parameter tables, an
 * NP index and a per-type sort index, plus HC, which fills the table from an XML element. HC
 * checks the element's version first, then turns each child element into an item through
 * CreateItem and the item's own HC, keeping the first item for each key. Problems are recorded in
 * FileReport rather than thrown.
 */
namespace Lanvemex.Vision.Data.PatternData.Tables
{
    using Lanvemex;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.IO;
    using Lanvemex.Vision;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    [NoApplicationDifference]
    internal sealed class TableRefStitchLength : TableRefParameterBase<ITableItemRefStitchLength>, ITableRefStitchLength, ITableRefParameterBase<ITableItemRefStitchLength>, ITableRefParameterBase, ITableRefBase, IEnumerable, IDataContractRef, IDataContract, ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, ITableRefBase<ITableItemRefStitchLength>, IEnumerable<ITableItemRefStitchLength>
    {
        public TableRefStitchLength(ITableDataPresenter presenter) : base(presenter)
        {
        }

        public override ITableItemRefStitchLength CreateItem()
        {
            return new global::A.TableItemRefStitchLength(null);
        }

        public override TableKind Kind
        {
            get
            {
                return TableKind.StitchLength;
            }
        }

        /// <summary>
        /// An empty table gives 1; otherwise it returns the first value from 1 to 9999 that no item
        /// uses as NpIndex, scanning all items per candidate, or null when none is left.
        /// </summary>
        public ushort? GetNextFreeNPIndex()
        {
            if (base.Count == 0)
            {
                return 1;
            }
            for (ushort index = 1; index <= 0x270f; index = (ushort)(index + 1))
            {
                if (this.All<ITableItemRefStitchLength>(item => (item.NpIndex == index) == false))
                    return new ushort?(index);
            }
            return null;
        }

        /// <summary>
        /// The result is one past the largest SortIndex among items of the given type, e.g. 0 and 4
        /// give 5, and 0 when no item has that type.
        /// </summary>
        public ushort GetNextSortIndexByType(TableItemStitchLengthType itemType)
        {
            if (base.Count > 0)
            {
                List<ITableItemRefStitchLength> source = this.Where<ITableItemRefStitchLength>(item => item.ItemType == itemType).ToList<ITableItemRefStitchLength>();
                if (source.Count > 0)
                {
                    return (ushort)(source.Max<ITableItemRefStitchLength, ushort>(item => item.SortIndex) + 1);
                }
            }
            return 0;
        }

        /// <summary>
        /// An item with SortIndex 0 is renumbered to follow its type before the base stores it.
        /// </summary>
        public override bool Add(ITableItemRefStitchLength item)
        {
            if (item.SortIndex == 0)
            {
                item.SortIndex = this.GetNextSortIndexByType(item.ItemType);
            }
            return base.Add(item);
        }

        /// <summary>
        /// Returns false when the version is missing or a child fails to parse, which stops the
        /// loop but leaves items already added in the table; an unknown version returns true
        /// without reading any child.
        /// </summary>
        public bool HC(XElement element, bool isMerging, byte currentFormatVersion)
        {
                        int? nullable;
            if (!(nullable = element.ReadVersion(TS.v)).HasValue)
            {
                FileReport.AddError(element.Name.LocalName, element.Name.LocalName, ErrorType.MinorCorrection);
                return false;
            }
            switch (nullable.GetValueOrDefault())
            {
                case 0:
                    foreach (XElement element2 in element.Elements())
                    {
                        // CreateItem returns this concrete type, so the cast holds and the item's
                        // own HC can be called.
                        global::A.TableItemRefStitchLength item = (global::A.TableItemRefStitchLength)this.CreateItem();
                        if (!item.HC(element2, currentFormatVersion))
                        {
                            return false;
                        }
                        if (!this.ContainsKey(item.Key))
                        {
                            // Calls the base Add directly, so the SortIndex read from the file is
                            // kept even when it is 0.
                            base.Add(item);
                            continue;
                        }
                        // A duplicate key is dropped either way; only when merging is it reported
                        // as a warning.
                        if (isMerging)
                        {
                            FileReport.AddWarning(element.Name.LocalName, item.Key.ToString(), WarningType.RedundantAttributeWillBeDiscarded);
                        }
                    }
                    return true;
            }
            FileReport.AddError(element.Name.LocalName, "FormatVersion", ErrorType.MinorCorrection);
            return true;
        }
        private enum TS
        {
            v = 0x00,
        }
    }
}
