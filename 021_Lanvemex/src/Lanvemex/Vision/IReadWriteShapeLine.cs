using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The values of a spike line that its loader writes (ShapeLine.DataProvider's LoadAttribute).
    /// </summary>
    internal interface IReadWriteShapeLine
    {
        ShapeLineCoordinates Coordinates { get; }

        ShapeLinePoint LineBase { get; }

        double ApproximatePercent { get; set; }

        ShapeMultiStepSpikeType MultiStepSpikeType { get; set; }
    }

    /// <summary>
    /// A point of a spike line whose coordinates are set in place.
    /// </summary>
    internal sealed class ShapeLinePoint
    {
        public double X { get; set; }

        public double Y { get; set; }
    }

    /// <summary>
    /// The start and end of a spike line (point, curve type and line location of each), its
    /// offset, curve size and single step size.
    /// </summary>
    internal sealed class ShapeLineCoordinates
    {
        public ShapeLinePoint In { get; } = new ShapeLinePoint();

        public ShapeLinePoint Out { get; } = new ShapeLinePoint();

        public ShapeCurveType InCurveType { get; set; }

        public ShapeCurveType OutCurveType { get; set; }

        public LineLocation InLocation { get; set; }

        public LineLocation OutLocation { get; set; }

        public long Offset { get; set; }

        public double CurveOut { get; set; }

        public Length SingleStepSize { get; set; }
    }
}
