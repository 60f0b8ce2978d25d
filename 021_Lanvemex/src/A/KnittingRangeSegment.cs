using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// A stretch of a knitting range placement knitted in one stitch density (the single shape
    /// business's segments of a placement and its range colours): its top and bottom, density, side
    /// and placement, and, kept as set, its height in stitches, colour, placement kind (the
    /// placement's inside flag), knitting range, number among the sub ranges and first and last row.
    /// </summary>
    internal sealed class KnittingRangeSegment
    {
        public KnittingRangeSegment(double top, double bottom, ITableItemStitchDensityViewModel stitchDensity, Lanvemex.Components.Data.PatternData.Shape.ShapeSide side, IKnittingRangePlacementDataViewModel placement)
        {
            Top = top;
            Bottom = bottom;
            StitchDensity = stitchDensity;
            Side = side;
            Placement = placement;
        }

        public double Top { get; set; }

        public double Bottom { get; set; }

        public ITableItemStitchDensityViewModel StitchDensity { get; set; }

        public Lanvemex.Components.Data.PatternData.Shape.ShapeSide Side { get; set; }

        public IKnittingRangePlacementDataViewModel Placement { get; set; }

        public int HeightInStitches { get; set; }

        public DataColor Color { get; set; }

        public bool PlacementKind { get; set; }

        public ITableItemKnittingRangeViewModel KnittingRange { get; set; }

        public int SubIndex { get; set; }

        public int StartRow { get; set; }

        public int EndRow { get; set; }
    }
}
