using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Vision.PatternData.Shape
{
    /// <summary>
    /// The single shape's values that the shape line business (ShapeLines) reads, each kept as
    /// set: its gauges, its line extension at curves and whether it is a mirrored copy.
    /// </summary>
    internal sealed partial class SingleShape
    {
        public double GaugeX { get; set; }

        public double TargetGaugeX { get; set; }

        public ShapeLineExtension ShapeLineExtension1 { get; set; }

        public SingleShapeType SingleShapeType { get; set; }

        public int XHeight { get; set; }

        public int YHeight { get; set; }
    }
}
