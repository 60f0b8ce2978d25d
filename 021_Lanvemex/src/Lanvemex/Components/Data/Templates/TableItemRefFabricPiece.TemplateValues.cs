#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The values that the template 83 gives and the fabric piece item holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class TableItemRefFabricPiece
    {
        public SingleShapeKind SingleShapeKind { get; set; }

        /// <summary>
        /// Until they are assigned, the int, bool and double properties hold zero or false and the
        /// string properties hold null. A reader cannot tell an unset value from one explicitly set
        /// to that default.
        /// </summary>
        public int NameKey { get; set; }

        /// <summary>
        /// StartGradingPointKey and EndGradingPointKey are plain ints, unlike the Key16 keys later
        /// in the class. Nothing checks that they name an existing grading point or that start and
        /// end differ.
        /// </summary>
        public int StartGradingPointKey { get; set; }

        public int EndGradingPointObjectBindingID { get; set; }

        public int EndGradingPointKey { get; set; }

        public LinkingRowPositionKind LinkingRowPositionKind { get; set; }

        public int FillKindKey { get; set; }

        public int ShortNameImageKey { get; set; }

        public int TextFieldKey { get; set; }

        public string Key1 { get; set; }

        public string BaseShapeUserId { get; set; }

        public string FabricPieceUserId { get; set; }

        /// <summary>
        /// The type is ushort, so the position is limited to 0 through 65535. PieceRowIndex further
        /// down has the same range.
        /// </summary>
        public ushort FabricPieceStackPosition { get; set; }

        public string FabricPieceType { get; set; }

        public string Grainline { get; set; }

        public string Open { get; set; }

        /// <summary>
        /// ReferenceSizeGuid, KeyOfSizeSpecificElement and SizeKey are separate Guid properties;
        /// setting one leaves the others unchanged.
        /// </summary>
        public System.Guid ReferenceSizeGuid { get; set; }

        public Lanvemex.Components.Data.Key16 ReferenceKey { get; set; }

        public Lanvemex.Components.Data.Key16 SnuggableReferenceKey { get; set; }

        /// <summary>
        /// The double has no range check, so negative or NaN distances are kept as set.
        /// </summary>
        public double FreeNickDistance { get; set; }

        public string PatternFileNameBaseString { get; set; }

        public Lanvemex.Components.Data.Key16 SizeGradeID { get; set; }

        public Lanvemex.Components.Data.Key16 LinkedSizeGradeID { get; set; }

        public int FabricLayerIndex { get; set; }

        public string FabricCodeLevelSetIdString { get; set; }

        public global::Lanvemex.Components.Data.Key16 ShapeMirrorId { get; set; }
        public System.Guid KeyOfSizeSpecificElement { get; set; }

        public bool LowlightSingleShapes { get; set; }

        public global::Lanvemex.Components.Data.Key16 DisplacementUpwards { get; set; }

        public global::Lanvemex.Components.Data.Key16 DisplacementDownwards { get; set; }

        public int DisplacementDependingOnSize { get; set; }

        public global::Lanvemex.Components.Data.Key16 KeyOfRelatedVariation { get; set; }

        public global::Lanvemex.Components.Data.Key16 HorizontalPieceShift { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceGradingPoint { get; set; }

        public global::Lanvemex.Components.Data.Key16 Orientation { get; set; }

        public string UserKey { get; set; }

        public string FormulaId { get; set; }

        public global::Lanvemex.Components.Data.Key16 ContourId { get; set; }

        public global::Lanvemex.Components.Data.Key16 BoundingShapeId { get; set; }

        public string ShapeID2 { get; set; }

        public global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        public string TranslationCommentContourId { get; set; }

        public string LayerName { get; set; }

        public int RasterInvisible { get; set; }

        public int MinRasterKind { get; set; }

        public int BufferInvisible { get; set; }

        public string Note { get; set; }

        public global::Lanvemex.Components.Data.Key16 ShapeReferenceId { get; set; }

        public System.Guid SizeKey { get; set; }

        public global::Lanvemex.Components.Data.Key16 StartPointKey { get; set; }

        public global::Lanvemex.Components.Data.Key16 FabricKey { get; set; }

        public global::Lanvemex.Components.Data.PatternData.UnionKeyOrId LinkingRow { get; set; }

        public string Comment { get; set; }

        public System.Guid InformationTypeDescriptionId { get; set; }

        public global::Lanvemex.Components.Data.Key16 ShapeStretch { get; set; }

        public string Name { get; set; }

        public global::Lanvemex.Components.Data.Key16 HeightUnitValue1 { get; set; }

        public ushort PieceRowIndex { get; set; }

        public global::Lanvemex.Components.Data.PatternData.UnionKeyOrId PieceRowXPositionUnitValue { get; set; }

        /// <summary>
        /// UsedInDataExchange is a plain flag, and setting it has no side effect within this class.
        /// </summary>
        public bool UsedInDataExchange { get; set; }

        public string ShapePiece { get; set; }

        public string Type { get; set; }

        public string LinkingGradingPoint { get; set; }

        public string UsedShapeRange { get; set; }

        public string Material { get; set; }
    }
}
