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

        /// <summary>The key of the mark's stitch density, 0 for none (the single shape business gives such a mark the shape's); kept as set.</summary>
        int StitchDensity { get; set; }
    }
}
