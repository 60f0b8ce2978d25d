using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A tile of a knitting element: the needles between a right and a left edge marker of a tile
    /// row, the rows that belong to it, and the attributes read from its Hake rows. The knitting
    /// element extensions build it (GetTilesOfKe); the technic modules and the jacquard design
    /// read it.
    /// </summary>
    public sealed class KeTile
    {
        public List<RowData> RowList { get; set; }

        public int FromNeedle { get; set; }

        public int ToNeedle { get; set; }

        public List<RepeatRowRange> RepeatRowRanges { get; set; }

        public List<SearchRowRange> SearchRowRanges { get; set; }

        public AttributeValues AttribValues { get; set; }

        /// <summary>
        /// A row of the tile with the symbol of its edge column.
        /// </summary>
        public sealed class RowData
        {
            public int RowIndex { get; set; }

            public SymbolId SymbolId { get; set; }

            public List<NeedleRangeMarkItem> RangeMarkRanges { get; set; }
        }

        /// <summary>
        /// A run of needles, both ends included, that carry the same range mark.
        /// </summary>
        public sealed class NeedleRangeMarkItem
        {
            public int FromNeedle { get; set; }

            public int ToNeedle { get; set; }

            public NeedleRangeMark RangeMark { get; set; }
        }

        /// <summary>
        /// The attributes of the tile's Hake row.
        /// </summary>
        public sealed class AttributeValues
        {
            public AttribSide? Side { get; set; }

            public List<IControlDataEnums.CarriageDirection> Directions { get; set; }

            public List<int> GaugeIdList { get; set; }

            public IControlDataEnums.KwLayer? KwLayer { get; set; }

            public AttribGroup? Group { get; set; }

            public int ProcessingOrder { get; set; }

            public JacquardPictureSide? PictureSide { get; set; }

            public int ColorCount { get; set; }

            public CompareAttribut? Comparison { get; set; }

            public ushort CompareAttributValue { get; set; }

            public PictureSide? FrontsPictureSide { get; set; }

            public bool IsExtraRow { get; set; }

            public ushort RepetitionWidth { get; set; }
        }
    }
}
