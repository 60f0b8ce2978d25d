using Lanvemex.Components.Data;

namespace Melnoro.Tables.Shape
{
    /// <summary>
    /// The values a template (setter 119) gives a mark and the mark holds nowhere else: each keeps
    /// what is set.
    /// </summary>
    internal sealed partial class TableItemRefShapeMark
    {
        public int Index { get; set; }

        public Position<double> RelativePosition { get; set; }

        public Position<int> PixelOffset { get; set; }

        public string PointKey { get; set; }

        public string LinkedKey { get; set; }

        public string ItemKey { get; set; }

        public int ColorGUIDKey { get; set; }

        public int FormatKey { get; set; }

        public int NameKey { get; set; }

        public int ShortNameImageKey { get; set; }

        public string Identifier { get; set; }

        public Lanvemex.Components.Data.Templates.Measurement CorrectionLeft { get; set; }

        public Lanvemex.Components.Data.Templates.Measurement Text1 { get; set; }

        public Lanvemex.Components.Data.Templates.Measurement StringId { get; set; }

        public string Text { get; set; }

        public ushort StartLineId { get; set; }

        public Key16 Gradation { get; set; }

        public Position<int> Style { get; set; }

        public Key16 Id { get; set; }

        public int Orientation { get; set; }

        public System.Guid ConditionReferenceKey { get; set; }

        public System.Guid BeginReferenceKey { get; set; }

        public Key16 LineConditionKey { get; set; }

        public Position<int> MarkRefKey { get; set; }

        public int ContentRotationDegree { get; set; }

        public Key16 FormulaCandidateID { get; set; }

        public Key16 MarkRef { get; set; }

        public int FormulaCandidateIDForOnLinePosition { get; set; }

        public Position<double> OnLinePos { get; set; }

        public Position<int> OffsettedPos { get; set; }

        // The side of its line the mark refers to, which the single shape business's mark copy sets (kept as set).
        public Lanvemex.Components.Data.PatternData.Shape.ShapeSide RefSide { get; set; }

        // The mark's insert point number, default value kind, extension kind, sizes' kind usage and
        // attachment to a line, which the single shape business's mark copy sets (kept as set).
        public int OrientationPointName { get; set; }

        public int DefaultValueType { get; set; }

        public Lanvemex.Components.Data.PatternData.Shape.ShapeMarkKind ExtensionKind { get; set; }

        public int TSizesKindUsage { get; set; }

        public bool IsAttachedToShapeLine { get; set; }

        // The mark's position, and whether it stays fixed in X and in Y in all sizes.
        public void SetValue(Position<double> position, bool isXFixedAllSizes = false, bool isYFixedAllSizes = false)
        {
            AbsolutePositionInCm = position;
            IsAbsolutePositionXFixedAllSizes = isXFixedAllSizes;
            IsAbsolutePositionYFixedAllSizes = isYFixedAllSizes;
        }

        // Whether the mark shows a focus cross, kept as set.
        public bool HasFocusCross { get; set; }
    }
}
