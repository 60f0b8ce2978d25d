#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The shape line item's values that a table template (setters 60, 97 and 99) gives a line and
    /// the item holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class UYD
    {
        public double SizeCorrectX { get; set; }

        public double SizeCorrectY { get; set; }

        public double SizeCorrectLength { get; set; }

        public double ParameterRotationInDegreeN90 { get; set; }

        public double ParameterPosX { get; set; }

        public double ParameterPosY { get; set; }

        public double Length { get; set; }

        public double NumParameter02 { get; set; }

        public LineReferenceKind LineReferenceType { get; set; }

        public int ParameterString { get; set; }

        public Key16 ShapeLineElementKey { get; set; }

        public Key16 AnnotationElementKey { get; set; }

        public double CurviveFactor { get; set; }

        public double Tension { get; set; }

        public double ToleranceTension { get; set; }

        public int StartPointId { get; set; }

        public int EndPointId { get; set; }

        public int LineOrder { get; set; }

        public string LineName { get; set; }

        public bool UseP2PTransform { get; set; }

        public decimal Width { get; set; }

        public double StartSlope { get; set; }

        public double EndSlope { get; set; }

        public double StartSegmentLength { get; set; }

        public double EndSegmentLength { get; set; }

        public int Color { get; set; }

        public int LineType { get; set; }

        public NumberingValueFormat NumberingValueFormat { get; } = new NumberingValueFormat();

        public Key16 ToleranceId { get; set; }

        public string Comment { get; set; }

        public string ExportMode { get; set; }
    }
}
