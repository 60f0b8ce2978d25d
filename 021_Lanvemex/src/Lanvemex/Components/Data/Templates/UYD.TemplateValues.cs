#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The shape line item's values that a table template (setter 99) gives an annotation line and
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
    }
}
