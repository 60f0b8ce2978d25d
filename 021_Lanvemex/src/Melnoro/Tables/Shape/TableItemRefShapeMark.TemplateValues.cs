/*
 * Gives TableItemRefShapeMark a long set of plain auto-properties that template and copy code fill
 * in and read back. It also has one method, SetValue, that writes the mark's absolute position and
 * its two fixed-in-all-sizes flags in a single call. No property here checks or converts its
 * value, and none raises a change notice, so a value set here is stored exactly as given and no
 * listener is told. MarkSide has no storage of its own: it reads and writes RefSide. A property
 * that is never set keeps the C# default of its type.
 */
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

        /// <summary>
        /// Like every string property here, this is null until set, not empty, so code that reads
        /// it must allow for null.
        /// </summary>
        public string PointKey { get; set; }

        public string LinkedKey { get; set; }

        public string ItemKey { get; set; }

        /// <summary>
        /// The int keys start at 0. Because 0 is both the unset value and a value a caller can set,
        /// the two cases can't be told apart here.
        /// </summary>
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

        /// <summary>
        /// Both Guid properties start as Guid.Empty, and nothing here gives them a fresh value.
        /// </summary>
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

        public string CextraId { get; set; }

        // The same side as RefSide, under the name the templates set it by.
        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeSide MarkSide { get { return RefSide; } set { RefSide = value; } }

        /// <summary>
        /// The int placement, operator and mode values here, such as this one, FlitOperatorType and
        /// DistanceMode, are stored raw, and no range is checked.
        /// </summary>
        public int AngleControlPoint_Placement { get; set; }

        public int SecondControlPoint_Placement { get; set; }

        public int FlitOperatorType { get; set; }

        public global::Lanvemex.Components.Data.Position<int> BoundingRectangle_Placement { get; set; }

        public int ShapeMarkIndex { get; set; }

        public global::Lanvemex.Components.Data.PatternData.UnionKeyOrId ReferencedPart { get; set; }

        public int UniformMarkLineLength { get; set; }

        public global::Lanvemex.Components.Data.Position<double> SectsOrFuncFormU33 { get; set; }

        public global::Lanvemex.Components.Data.Position<int> BBoxControlPoint_Placement { get; set; }
        /// <summary>
        /// SideName is its own ShapeSide, stored apart from RefSide and MarkSide. Setting either of
        /// those leaves SideName unchanged, and setting SideName leaves them unchanged.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Shape.ShapeSide SideName { get; set; }

        public int Size { get; set; }

        public int SideReferenceFormula { get; set; }

        public int Description { get; set; }

        public int KeyForPosition { get; set; }

        public global::Lanvemex.Components.Data.Key16 KeyOfShapeTable { get; set; }

        public global::Lanvemex.Components.Data.Position<double> ReferencedMark { get; set; }

        public global::Lanvemex.Components.Data.Key16 KeyOfRelatedVariation { get; set; }

        public short Optional { get; set; }

        public global::Lanvemex.Components.Data.Key16 KeyOfTextStyle { get; set; }

        /// <summary>
        /// MarkType and ExtensionKind are two separate ShapeMarkKind values, and neither follows
        /// the other.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeMarkKind MarkType { get; set; }

        /// <summary>
        /// SizeReference, Reference and MarkLinePosition are three independent ShapeMarkLinePos
        /// values, each kept as set.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos SizeReference { get; set; }

        public global::Lanvemex.Components.Data.Templates.KeyOfMarkContent KeyOfGraphicalObject { get; set; }

        public global::Lanvemex.Components.Data.Position<double> ReferencedPoint { get; set; }

        public global::Lanvemex.Components.Data.Position<int> PositionReference { get; set; }

        /// <summary>
        /// The bool flags here start as false until a template sets them.
        /// </summary>
        public bool LineForPosition { get; set; }

        public bool LetterGroup { get; set; }

        public global::Lanvemex.Components.Data.Key16 Fabric { get; set; }

        public global::Lanvemex.Components.Data.Key16 Format { get; set; }

        public string UICaption { get; set; }

        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos Reference { get; set; }

        public global::Lanvemex.Components.Data.Position<double> Offset { get; set; }

        public global::Lanvemex.Components.Data.Position<int> StringLayout { get; set; }

        public int MarkColor { get; set; }

        public global::Lanvemex.Components.Data.Key16 GradingIncrementId { get; set; }

        public bool MarkText { get; set; }

        public global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos MarkLinePosition { get; set; }

        public string NewPart { get; set; }

        public global::Lanvemex.Components.Data.Position<double> SvgRect { get; set; }

        public global::Lanvemex.Components.Data.Position<int> XConstrcLine { get; set; }

        public int PenNumber { get; set; }

        public string Note { get; set; }

        public int DistanceMode { get; set; }

        public global::Lanvemex.Components.Data.Key16 ElementId { get; set; }

        public global::Lanvemex.Components.Data.Position<double> ShapePos { get; set; }

        public int Value { get; set; }

        public int TextId { get; set; }

        public global::Lanvemex.Components.Data.Position<int> MinObjektId { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceId { get; set; }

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
            // The defaults make SetValue(p) store p and set both fixed flags to false. So a call
            // that leaves out the flags clears any flags set earlier, and only SetValue(p, true,
            // true) fixes the position in X and Y.
            AbsolutePositionInCm = position;
            IsAbsolutePositionXFixedAllSizes = isXFixedAllSizes;
            IsAbsolutePositionYFixedAllSizes = isYFixedAllSizes;
        }

        // Whether the mark shows a focus cross, kept as set.
        public bool HasFocusCross { get; set; }

        public int MainLineIndex { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceKey { get; set; }

        public global::Lanvemex.Components.Data.Key16 FixedText { get; set; }

        public global::Lanvemex.Components.Data.PatternData.UnionKeyOrId TextRow { get; set; }

        public global::Lanvemex.Components.Data.Position<double> Position { get; set; }

        public global::Lanvemex.Components.Data.Position<int> FontSize { get; set; }

        public int ReferenceLineNumber { get; set; }

        public global::Lanvemex.Components.Data.Key16 NodeId { get; set; }

        /// <summary>
        /// NewLineValue and Range are typed object, so they accept any value or null with no check.
        /// A reader has to test the type before using the value.
        /// </summary>
        public object NewLineValue { get; set; }

        public int Column { get; set; }

        public global::Lanvemex.Components.Data.Key16 GradingKey { get; set; }

        public object Range { get; set; }

        public bool UsedInDataExchange { get; set; }

        public int UniqueName { get; set; }

        public global::Lanvemex.Components.Data.Key16 ElementKey { get; set; }

        public global::Lanvemex.Components.Data.Position<double> UsedShapeRange { get; set; }

        public global::Lanvemex.Components.Data.Position<int> MarkPoints { get; set; }

        /// <summary>
        /// Date stays DateTime.MinValue, the default of DateTime, until it is set.
        /// </summary>
        public System.DateTime Date { get; set; }
    }
}
