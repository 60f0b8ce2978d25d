using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Contract of a mark placed on a shape line; a line refers to its marks by key through
    /// ShapeMarkKeys.
    /// </summary>
    public interface ITableItemRefShapeMark : ITableItemRefPositionInfoMarkBase
    {
        /// <summary>
        /// Hides the base clone so callers get a mark back without a cast.
        /// </summary>
        [NotNull]
        new ITableItemRefShapeMark LanvemexClone();
        /// <summary>
        /// Copies attribute values into another mark; the target must not be null.
        /// </summary>
        void CopyAttributesTo([NotNull]ITableItemRefShapeMark targetItem);

        /// <summary>
        /// The kind of mark; MarkContentKind below describes its content.
        /// </summary>
        ShapeMarkKind ShapeMarkKind { get; set; }

        /// <summary>
        /// The mark's side positions on a spike line (bottom, up, left, right), kept as set; a mark
        /// with any of them non-zero is a spike line's mark (Vision ShapeLine's loader).
        /// </summary>
        double PositionHorizontalBottom { get; set; }

        double PositionHorizontalUp { get; set; }

        double PositionVerticalLeft { get; set; }

        double PositionVerticalRight { get; set; }

        /// <summary>
        /// The mark a combined fabric piece made of this one, its second mark; kept as set.
        /// </summary>
        ITableItemRefShapeMark Secondymark { get; set; }

        /// <summary>
        /// The mark an import copied this one to, and the position the import read for it; kept as set.
        /// </summary>
        ITableItemRefShapeMark Counterpart { get; set; }

        Position<double> ImportedPosition { get; set; }

        /// <summary>
        /// Never null; use an empty string for no name.
        /// </summary>
        [NotNull]
        string Name { get; set; }

        /// <summary>
        /// Where along the shape line the mark sits; the offsets below are measured from the line
        /// start.
        /// </summary>
        ShapeMarkLinePos PositionAtShapeLine { get; set; }

        /// <summary>
        /// The mark's group, and the position group it shares with the marks that move with it (a
        /// point's mark and its mirrored mark); each keeps what is set.
        /// </summary>
        int ShapeMarkGroupRef { get; set; }

        int MarkPositionSharedRef { get; set; }

        /// <summary>
        /// Tells whether the knitting element or the pattern element below carries the content.
        /// </summary>
        MarkContentKind MarkContentKind { get; set; }

        /// <summary>
        /// Knitting element the mark refers to, by key or id.
        /// </summary>
        UnionKeyOrId KnittingElement { get; set; }

        /// <summary>
        /// Which side of the knitting element the mark aligns to.
        /// </summary>
        ShapeSide KnittingElementAlignment { get; set; }

        /// <summary>
        /// Count of knitting elements covered, starting at KnittingElement.
        /// </summary>
        int NumberOfKnittingElements { get; set; }

        /// <summary>
        /// Pattern element the mark refers to, by key or id.
        /// </summary>
        UnionKeyOrId PatternElement { get; set; }

        /// <summary>
        /// Must not span!
        /// </summary>
        ShapeSideAnchor PatternElementAlignment { get; set; }

        /// <summary>
        /// The given offset is a relative offset relating on line starting point.
        /// The unit of datum is defined by global "user setting ( ShapeOrigin.xxx )"
        /// For more details see also IShapeKff.Origin and IShapeLine.Size.
        /// </summary>
        Position<double> OffsetInUnitAtShapeLine { get; set; }

        /// <summary>
        /// Same offset counted in stitches; keep it in step with OffsetInUnitAtShapeLine.
        /// </summary>
        Position<int> OffsetInStitchesAtShapeLine { get; set; }

        /// <summary>
        /// Indicates the preferred one!
        /// </summary>
        int ZIndex { get; set; }

        /// <summary>
        /// Gets or sets whether the mark is hidden.
        /// </summary>
        bool Hidden { get; set; }
        event EventHandler<EventArgs<TableItemRefShapeMarkProperties>> TableItemChanged;

        /// <summary>
        /// The index, position relative to its line, offset in pixels and the text keys of its
        /// point, linked item and own item a template (setter 119) gives a mark; each keeps what is
        /// set.
        /// </summary>
        int Index { get; set; }

        Position<double> RelativePosition { get; set; }

        Position<int> PixelOffset { get; set; }

        /// <summary>
        /// The number of the go-on element the rasterized mark's knitting element gives, and
        /// whether the mark writes its pattern element into the O format (the shape mark
        /// rasterizer's), each kept as set.
        /// </summary>
        FKey16 GoOnElementNumber { get; set; }

        bool PermitOFlag { get; set; }

        string PointKey { get; set; }

        string LinkedKey { get; set; }

        string ItemKey { get; set; }

        /// <summary>
        /// The template 83's values; kept as set.
        /// </summary>
        int ColorGUIDKey { get; set; }

        int FormatKey { get; set; }

        int NameKey { get; set; }

        int ShortNameImageKey { get; set; }

        /// <summary>
        /// The template 84's values; kept as set.
        /// </summary>
        string Identifier { get; set; }

        Lanvemex.Components.Data.Templates.Measurement CorrectionLeft { get; set; }

        Lanvemex.Components.Data.Templates.Measurement Text1 { get; set; }

        Lanvemex.Components.Data.Templates.Measurement StringId { get; set; }

        /// <summary>
        /// The template 37's values; kept as set.
        /// </summary>
        string Text { get; set; }

        ushort StartLineId { get; set; }

        Key16 Gradation { get; set; }

        Position<int> Style { get; set; }

        Key16 Id { get; set; }

        /// <summary>
        /// The template 22's values; kept as set.
        /// </summary>
        int Orientation { get; set; }

        System.Guid ConditionReferenceKey { get; set; }

        System.Guid BeginReferenceKey { get; set; }

        Key16 LineConditionKey { get; set; }

        Position<int> MarkRefKey { get; set; }

        /// <summary>
        /// The template 134's values; kept as set.
        /// </summary>
        int ContentRotationDegree { get; set; }

        Key16 FormulaCandidateID { get; set; }

        Key16 MarkRef { get; set; }

        int FormulaCandidateIDForOnLinePosition { get; set; }

        Position<double> OnLinePos { get; set; }

        Position<int> OffsettedPos { get; set; }

        /// <summary>The side of its line the mark refers to (a mark copied to the mirrored line takes the other side).</summary>
        ShapeSide RefSide { get; set; }

        /// <summary>
        /// The extra id text a basic-data template (setter 113) gives a mark; keeps what is set.
        /// </summary>
        string CextraId { get; set; }

        /// <summary>
        /// The side, control point and bounding placements, operator type, mark index, referenced
        /// part, uniform line length and section offset a template (setter 139) gives a mark; each
        /// keeps what is set.
        /// </summary>
        global::Lanvemex.Components.Data.PatternData.Shape.ShapeSide MarkSide { get; set; }

        int AngleControlPoint_Placement { get; set; }

        int SecondControlPoint_Placement { get; set; }

        int FlitOperatorType { get; set; }

        Position<int> BoundingRectangle_Placement { get; set; }

        int ShapeMarkIndex { get; set; }

        UnionKeyOrId ReferencedPart { get; set; }

        int UniformMarkLineLength { get; set; }

        Position<double> SectsOrFuncFormU33 { get; set; }

        Position<int> BBoxControlPoint_Placement { get; set; }
        /// The side, size, side reference formula and description a basic-data template (setter
        /// 91) gives a mark; each keeps what is set.
        ShapeSide SideName { get; set; }

        int Size { get; set; }

        int SideReferenceFormula { get; set; }

        int Description { get; set; }

        /// The position key, table, variation and text style keys, referenced mark and point, optional
        /// number, mark type, size reference, graphical object, position reference and line position flag
        /// a template (setter 27) gives a mark; each keeps what is set.
        int KeyForPosition { get; set; }

        global::Lanvemex.Components.Data.Key16 KeyOfShapeTable { get; set; }

        global::Lanvemex.Components.Data.Position<double> ReferencedMark { get; set; }

        global::Lanvemex.Components.Data.Key16 KeyOfRelatedVariation { get; set; }

        short Optional { get; set; }

        global::Lanvemex.Components.Data.Key16 KeyOfTextStyle { get; set; }

        global::Lanvemex.Components.Data.PatternData.Shape.ShapeMarkKind MarkType { get; set; }

        global::Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos SizeReference { get; set; }

        global::Lanvemex.Components.Data.Templates.KeyOfMarkContent KeyOfGraphicalObject { get; set; }

        global::Lanvemex.Components.Data.Position<double> ReferencedPoint { get; set; }

        global::Lanvemex.Components.Data.Position<int> PositionReference { get; set; }

        bool LineForPosition { get; set; }

        /// The letter group, fabric, format, caption, line position reference, offset and text layout a
        /// basic-data template (setter 56) gives a mark; each keeps what is set.
        bool LetterGroup { get; set; }

        global::Lanvemex.Components.Data.Key16 Fabric { get; set; }

        global::Lanvemex.Components.Data.Key16 Format { get; set; }

        string UICaption { get; set; }

        global::Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos Reference { get; set; }

        global::Lanvemex.Components.Data.Position<double> Offset { get; set; }

        global::Lanvemex.Components.Data.Position<int> StringLayout { get; set; }

        /// The colour, grading increment, text flag, symbol, line position, new part, rectangle and
        /// construction line a template (setter 75) gives a mark; each keeps what is set.
        int MarkColor { get; set; }

        global::Lanvemex.Components.Data.Key16 GradingIncrementId { get; set; }

        bool MarkText { get; set; }

        global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        global::Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos MarkLinePosition { get; set; }

        string NewPart { get; set; }

        global::Lanvemex.Components.Data.Position<double> SvgRect { get; set; }

        global::Lanvemex.Components.Data.Position<int> XConstrcLine { get; set; }

        /// The pen, note, distance mode, element, position, value, text id and object range a template
        /// (setter 51) gives a mark; each keeps what is set.
        int PenNumber { get; set; }

        string Note { get; set; }

        int DistanceMode { get; set; }

        global::Lanvemex.Components.Data.Key16 ElementId { get; set; }

        global::Lanvemex.Components.Data.Position<double> ShapePos { get; set; }

        int Value { get; set; }

        int TextId { get; set; }

        global::Lanvemex.Components.Data.Position<int> MinObjektId { get; set; }

        /// The reference and extra id a basic-data template (setter 113) gives a mark; each keeps what is
        /// set.
        global::Lanvemex.Components.Data.Key16 ReferenceId { get; set; }

        /// <summary>The insert point number the mark is named by (a copied mark takes its piece's next one); kept as set.</summary>
        int OrientationPointName { get; set; }

        /// <summary>The kind of the mark's default value, copied with the mark; kept as set.</summary>
        int DefaultValueType { get; set; }

        /// <summary>The kind the mark extends to, copied with the mark; kept as set.</summary>
        ShapeMarkKind ExtensionKind { get; set; }

        /// <summary>Which sizes' kinds the mark is used for, copied with the mark; kept as set.</summary>
        int TSizesKindUsage { get; set; }

        /// <summary>Whether the mark is attached to a shape line; kept as set.</summary>
        bool IsAttachedToShapeLine { get; set; }

        /// <summary>Sets the mark's position, and whether it stays fixed in X and in Y in all sizes.</summary>
        void SetValue(Position<double> position, bool isXFixedAllSizes = false, bool isYFixedAllSizes = false);

        /// <summary>Whether the mark shows a focus cross (the vision service's filter mark); kept as set.</summary>
        bool HasFocusCross { get; set; }

        /// <summary>
        /// The main line, reference, fixed text, text row, position and font size a template (setter 73)
        /// gives a mark; each keeps what is set.
        /// </summary>
        int MainLineIndex { get; set; }

        global::Lanvemex.Components.Data.Key16 ReferenceKey { get; set; }

        global::Lanvemex.Components.Data.Key16 FixedText { get; set; }

        global::Lanvemex.Components.Data.PatternData.UnionKeyOrId TextRow { get; set; }

        global::Lanvemex.Components.Data.Position<double> Position { get; set; }

        global::Lanvemex.Components.Data.Position<int> FontSize { get; set; }

        /// <summary>
        /// The reference line and node a basic-data template (setter 3.1) gives a mark; each keeps what
        /// is set.
        /// </summary>
        int ReferenceLineNumber { get; set; }

        global::Lanvemex.Components.Data.Key16 NodeId { get; set; }

        /// <summary>
        /// The new line value, column, grading key, range, data exchange flag, name, element, shape
        /// range, mark points and date a template (setter 50) gives a mark; each keeps what is set.
        /// </summary>
        object NewLineValue { get; set; }

        int Column { get; set; }

        global::Lanvemex.Components.Data.Key16 GradingKey { get; set; }

        object Range { get; set; }

        bool UsedInDataExchange { get; set; }

        int UniqueName { get; set; }

        global::Lanvemex.Components.Data.Key16 ElementKey { get; set; }

        global::Lanvemex.Components.Data.Position<double> UsedShapeRange { get; set; }

        global::Lanvemex.Components.Data.Position<int> MarkPoints { get; set; }

        System.DateTime Date { get; set; }
        /// <summary>The key of the mark's stitch density, 0 for none (the single shape business gives such a mark the shape's); kept as set.</summary>
        int StitchDensity { get; set; }
    }
}
