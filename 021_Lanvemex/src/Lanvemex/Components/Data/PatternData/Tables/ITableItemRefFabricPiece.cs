using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a used item in <see cref="ITable"/> in a shape.
    /// </summary>
    /// <remarks>Its a part of a <see cref="IShapeData"/> in a fabric.</remarks>
    public interface ITableItemRefFabricPiece : ITableItemRefBase, IModifyEnqueue
    {
        #region Functions

        /// <summary>
        /// Clone a new instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        [NotNull]
        new ITableItemRefFabricPiece LanvemexClone();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the item color.
        /// </summary>
        [NotNull]
        DataColor ItemColor { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        string Description { [NotNull] get; set; }

        /// <summary>
        /// Gets or sets a value indicating which shape kind was used to create this item (important for linkline!).
        /// </summary>
        SingleShapeKind ShapeKind { get; set; }

        /// <summary>
        /// Gets or sets the fill element identifier.
        /// </summary>
        UnionKeyOrId FillElementId { get; set; }

        /// <summary>
        /// Gets or sets the yarn pattern key.
        /// </summary>
        Key16 YarnPatternKey { get; set; }

        /// <summary>
        /// Gets or sets the stitch density pattern key.
        /// </summary>
        Key16 StitchDensityPatternKey { get; set; }

        /// <summary>
        /// Gets the start yarn and carriage key linking.
        /// </summary>
        [NotNull]
        IStartDataRef StartDataRef { get; }

        /// <summary>
        /// Gets the protection rows.
        /// </summary>
        [NotNull]
        IProtectionRowsRef ProtectionRowsRef { get; }

        /// <summary>
        /// Gets or sets the stitch density start key.
        /// </summary>
        Key16 StitchDensityStartKey { get; set; }

        /// <summary>
        /// Gets or sets the id of the shape.
        /// </summary>
        /// <remarks>
        /// Id is a <see cref="ASingleShapeData"/>, <see cref="AConnectionShapeData"/> or a <see cref="AControlPointShapeData"/>.
        /// Use ShapeFactory or ApplicationSettingsDictionary to Get the id.
        /// </remarks>
        System.Guid ShapeTypeControlId { get; set; }

        /// <summary>
        /// Gets or sets the technology.
        /// </summary>
        KnittingTechnology KnittingTechnology { get; set; }

        /// <summary>
        /// Gets or sets the gauge identifier.
        /// </summary>
        byte GaugeId { get; set; }

        /// <summary>
        /// Gets or sets the count of pieces to knit.
        /// </summary>
        ushort CountOfPiecesToKnit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the pieces will be knitted together or with a seperation.
        /// </summary>
        bool IsShapeWithSeparation { get; set; }

        /// <summary>
        /// Gets or sets the distance between left and right shape.
        /// </summary>
        /// <remarks>Only set if <see cref="IsShapeWithSeparation"/> is set to true.</remarks>
        ushort DistanceLeftRight { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether show and use (for calculation).
        /// </summary>
        bool IsShowAndUseShape { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether print.
        /// </summary>
        bool IsPrintShape { get; set; }

        /// <summary>
        /// Gets or sets the uneven numbered width.
        /// </summary>
        short UnevenNumberedWidth { get; set; }

        /// <summary>
        /// Gets or sets the key of the vertical reference <see cref="IGradingPointShapeData"/>.
        /// </summary>
        Key16 VerticalReferenceGradingPointKey { get; set; }

        /// <summary>
        /// Gets or sets the line of lineclamp (0 = Start row, 1 = end row, 255 = no shape linking).
        /// </summary>
        Key16 LinkingRowStitchLengthKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the LINE-CLAMP-postion in the generated template.
        /// </summary>
        LinkingRowPositionKind LinkingRowPosition { get; set; }

        /// <summary>
        /// Gets or sets the rotation angle.
        /// </summary>
        int RotationAngle { get; set; }

        #endregion
        event EventHandler<EventArgs<TableItemRefFabricPieceProperties>> TableItemChanged;

        /// <summary>
        /// The edit entry (modification history item) of the shape in which the fabric piece was added.
        /// </summary>
        IShapeModificationHistoryItem EditEntry { get; set; }

        /// <summary>
        /// The key of the stitch density shown for the fabric piece.
        /// </summary>
        Key16 DisplayedStitchDensityKey { get; set; }

        /// <summary>
        /// Gets or sets the junction edge (its key, first and last number), the feed edge and the
        /// run feed (at the start, at the end, its length) a template (setter 111) gives a fabric
        /// piece; each keeps what is set.
        /// </summary>
        Key16 JunctionEdgeId { get; set; }

        Key16 JunctionEdgeNoStart { get; set; }

        Key16 JunctionEdgeNoEnd { get; set; }

        ushort FeedEdgeId { get; set; }

        bool RunFeedStart { get; set; }

        bool RunFeedEnd { get; set; }

        UnionKeyOrId RunFeedLength { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Further measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalFurther { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Nether measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalNether { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Center measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalCenter { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Neck measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalNeck { get; set; }

        /// <summary>
        /// Gets or sets the piece's original AftA measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalAftA { get; set; }

        /// <summary>
        /// Gets or sets the piece's original FrontB measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalFrontB { get; set; }

        /// <summary>
        /// Gets or sets the piece's original ChestA measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalChestA { get; set; }

        /// <summary>
        /// Gets or sets the piece's original ChestC measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalChestC { get; set; }

        /// <summary>
        /// Gets or sets the piece's original TightA measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalTightA { get; set; }

        /// <summary>
        /// Gets or sets the piece's original KneeA measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalKneeA { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Bottom measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalBottom { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Height measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalHeight { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Cn measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalCn { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Cs measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalCs { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Cb measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalCb { get; set; }

        /// <summary>
        /// Gets or sets the piece's original Cm measure as it was imported, which a combined piece takes over from its left piece (kept as set).
        /// </summary>
        double OriginalCm { get; set; }

        /// <summary>
        /// Gets or sets the design number a duplicated piece is named by: a new id, FTI and its number among the pieces of its kind (kept as set).
        /// </summary>
        string SlaveDesignNo { get; set; }

        /// <summary>
        /// Gets or sets the key that marks a duplicated piece for the update of its relations (kept as set).
        /// </summary>
        Key16 UpdateRelationAfterDuplicate { get; set; }

        /// <summary>
        /// The template 83's values; kept as set.
        /// </summary>
        SingleShapeKind SingleShapeKind { get; set; }

        int NameKey { get; set; }

        int StartGradingPointKey { get; set; }

        int EndGradingPointObjectBindingID { get; set; }

        int EndGradingPointKey { get; set; }

        LinkingRowPositionKind LinkingRowPositionKind { get; set; }

        int FillKindKey { get; set; }

        int ShortNameImageKey { get; set; }

        int TextFieldKey { get; set; }

        string Key1 { get; set; }

        /// <summary>
        /// The template 84's values; kept as set.
        /// </summary>
        string BaseShapeUserId { get; set; }

        string FabricPieceUserId { get; set; }

        ushort FabricPieceStackPosition { get; set; }

        string FabricPieceType { get; set; }

        string Grainline { get; set; }

        string Open { get; set; }

        /// <summary>
        /// Gets or sets the grading point table the piece's points are graded in (a duplicate's is the zero seam table; kept as set).
        /// </summary>
        GradingPointTable ActiveGradingTable { get; set; }

        /// <summary>
        /// Gets or sets the grading point table the piece's points follow passively (a duplicate's is the seam table; kept as set).
        /// </summary>
        GradingPointTable PassiveGradingTable { get; set; }

        /// <summary>
        /// Gets or sets the grading point table of the piece's basic shape partner (kept as set).
        /// </summary>
        GradingPointTable BasicShapePartner { get; set; }

        /// <summary>
        /// Gets or sets the fabric group the piece belongs to, the garment's (kept as set).
        /// </summary>
        int FabricGroupId { get; set; }

        /// <summary>
        /// Gets or sets the union key or id the piece is known by (kept as set).
        /// </summary>
        UnionKeyOrId UnionKeyOrId { get; set; }

        /// <summary>
        /// The template 22's values; kept as set.
        /// </summary>
        System.Guid ReferenceSizeGuid { get; set; }

        Key16 ReferenceKey { get; set; }

        Key16 SnuggableReferenceKey { get; set; }

        double FreeNickDistance { get; set; }

        string PatternFileNameBaseString { get; set; }

        /// <summary>
        /// The template 134's values; kept as set.
        /// </summary>
        Key16 SizeGradeID { get; set; }

        Key16 LinkedSizeGradeID { get; set; }

        int FabricLayerIndex { get; set; }

        string FabricCodeLevelSetIdString { get; set; }

        /// <summary>
        /// The mirror shape key a basic-data template (setter 113) gives a fabric piece; keeps what is set.
        /// </summary>
        Key16 ShapeMirrorId { get; set; }
        /// The size element, the shapes' lowlight, the displacements and the variation key a template
        /// (setter 27) gives a fabric piece; each keeps what is set.
        System.Guid KeyOfSizeSpecificElement { get; set; }

        bool LowlightSingleShapes { get; set; }

        global::Lanvemex.Components.Data.Key16 DisplacementUpwards { get; set; }

        global::Lanvemex.Components.Data.Key16 DisplacementDownwards { get; set; }

        int DisplacementDependingOnSize { get; set; }

        global::Lanvemex.Components.Data.Key16 KeyOfRelatedVariation { get; set; }

        /// The horizontal shift, reference grading point, orientation and user key a basic-data template
        /// (setter 56) gives a fabric piece; each keeps what is set.
        global::Lanvemex.Components.Data.Key16 HorizontalPieceShift { get; set; }

        global::Lanvemex.Components.Data.Key16 ReferenceGradingPoint { get; set; }

        global::Lanvemex.Components.Data.Key16 Orientation { get; set; }

        string UserKey { get; set; }

        /// The formula id, contour, bounding shape, second shape, symbol and translation comment a
        /// template (setter 75) gives a fabric piece; each keeps what is set.
        string FormulaId { get; set; }

        global::Lanvemex.Components.Data.Key16 ContourId { get; set; }

        global::Lanvemex.Components.Data.Key16 BoundingShapeId { get; set; }

        string ShapeID2 { get; set; }

        global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        string TranslationCommentContourId { get; set; }

        /// The layer, raster and buffer settings and note a template (setter 51) gives a fabric piece;
        /// each keeps what is set.
        string LayerName { get; set; }

        int RasterInvisible { get; set; }

        int MinRasterKind { get; set; }

        int BufferInvisible { get; set; }

        string Note { get; set; }

        /// The shape reference and mirror a basic-data template (setter 113) gives a fabric piece; each
        /// keeps what is set.
        global::Lanvemex.Components.Data.Key16 ShapeReferenceId { get; set; }

        /// <summary>
        /// The size, start point, fabric, linking row and comment a template (setter 73) gives a fabric
        /// piece; each keeps what is set.
        /// </summary>
        System.Guid SizeKey { get; set; }

        global::Lanvemex.Components.Data.Key16 StartPointKey { get; set; }

        global::Lanvemex.Components.Data.Key16 FabricKey { get; set; }

        global::Lanvemex.Components.Data.PatternData.UnionKeyOrId LinkingRow { get; set; }

        string Comment { get; set; }

        /// <summary>
        /// The type description, stretch, name, height, row index and row position a basic-data template
        /// (setter 3.1) gives a fabric piece; each keeps what is set.
        /// </summary>
        System.Guid InformationTypeDescriptionId { get; set; }

        global::Lanvemex.Components.Data.Key16 ShapeStretch { get; set; }

        string Name { get; set; }

        global::Lanvemex.Components.Data.Key16 HeightUnitValue1 { get; set; }

        ushort PieceRowIndex { get; set; }

        global::Lanvemex.Components.Data.PatternData.UnionKeyOrId PieceRowXPositionUnitValue { get; set; }

        /// <summary>
        /// The data exchange flag, shape piece, type, linking grading point, shape range and material a
        /// template (setter 50) gives a fabric piece; each keeps what is set.
        /// </summary>
        bool UsedInDataExchange { get; set; }

        string ShapePiece { get; set; }

        string Type { get; set; }

        string LinkingGradingPoint { get; set; }

        string UsedShapeRange { get; set; }

        string Material { get; set; }
    }
}
