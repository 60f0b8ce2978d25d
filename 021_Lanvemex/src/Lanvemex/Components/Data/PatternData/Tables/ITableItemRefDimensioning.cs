using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a used item in <see cref="ITable"/> in a shape.
    /// </summary>
    public interface ITableItemRefDimensioning : ITableItemRefBase
    {
        #region Functions

        /// <summary>
        /// Clone a new instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        [NotNull]
        new ITableItemRefDimensioning LanvemexClone();

        /// <summary>
        /// Add a new <see cref="ISizeSpecificDimensioningData"/> to dimension.
        /// </summary>
        /// <param name="value">The value.</param>
        void AddSizeSpecificDimensioningData([NotNull] ISizeSpecificDimensioningData value);

        /// <summary>
        /// Remove a <see cref="ISizeSpecificDimensioningData"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        bool RemoveSizeSpecificDimensioningData([NotNull] ISizeSpecificDimensioningData value);

        /// <summary>
        /// Clear all <see cref="ISizeSpecificDimensioningData"/>.
        /// </summary>
        void ClearAllSizeSpecificDimensioningData();

        /// <summary>
        /// Add a new <see cref="IConcreteDimensioningData"/> to dimension.
        /// </summary>
        /// <param name="value">The value.</param>
        void AddConcreteDimensioningData([NotNull] IConcreteDimensioningData value);

        /// <summary>
        /// Remove a <see cref="IConcreteDimensioningData"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        bool RemoveConcreteDimensioningData([NotNull] IConcreteDimensioningData value);

        /// <summary>
        /// Clear all <see cref="IConcreteDimensioningData"/>.
        /// </summary>
        void ClearAllConcreteDimensioningData();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the fabric piece key.
        /// </summary>
        Key16 FabricPieceKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether horizontal dimension..
        /// </summary>
        /// <remarks>Its a horizontal dimension, refers to X and W part of position and size of templates.</remarks>
        bool IsHorizontal { get; set; }

        /// <summary>
        /// Gets or sets the name of the dimensioning, as its measurement and formula siblings carry it.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets whether the value is ORZ sensitive, as the grading shape templates set it.
        /// </summary>
        bool IsOrzSensitive { get; set; }

        /// <summary>
        /// Gets or sets the name of the value's unit (e.g. NmbTot, a total number).
        /// </summary>
        string UnitName { get; set; }

        /// <summary>
        /// Gets or sets whether the dimensioning is hidden in the grading view.
        /// </summary>
        bool IsHidden { get; set; }

        /// <summary>
        /// Gets or sets the key of the physical length unit the value is given in.
        /// </summary>
        Key16 PhysicalLengthUnitType { get; set; }

        /// <summary>
        /// Gets or sets the id of the decimal places the value shows independently of its measurement.
        /// </summary>
        System.Guid MeasurementIndependentDecimalPlaces { get; set; }

        /// <summary>
        /// Gets or sets the dimensioning's comment, its export mode, and the name of the formula it
        /// shows.
        /// </summary>
        string Comment { get; set; }

        string ExportMode { get; set; }

        string FormulaReference { get; set; }

        /// <summary>
        /// Gets or sets how the dimensioning is used, its kind and its context, as the measurement and
        /// formula items carry them.
        /// </summary>
        string UsageType { get; set; }

        string Kind { get; set; }

        string Context { get; set; }

        /// <summary>
        /// Gets or sets where the dimensioning stands vertically and how far from there.
        /// </summary>
        DimensioningVerticalMode VerticalMode { get; set; }

        double VerticalValue { get; set; }

        /// <summary>
        /// Gets or sets whether the dimensioning's name and description can be edited, and whether
        /// the dimensioning refuses any change, as the templates set them.
        /// </summary>
        bool IsBasicInfoEditable { get; set; }

        bool DontAllowModifications { get; set; }

        /// <summary>
        /// Gets or sets whether the dimensioning is enabled, the point it is coordinated at, and the
        /// type and tolerance key of its large diameter, as the pipe and profile templates set them.
        /// </summary>
        bool IsEnabled { get; set; }

        string CoordinationPoint { get; set; }

        DimensioningType BigDiameterType { get; set; }

        Key16? BigDiameterTolerance { get; set; }

        /// <summary>
        /// Gets or sets the caption of the dimensioning's row, the formulas of its horizontal and
        /// vertical scale, and its scale key, as the default dimensioning templates set them.
        /// </summary>
        string RowCaption { get; set; }

        string ScaleFactorX { get; set; }

        string ScaleFactorY { get; set; }

        int ScaleKey95337 { get; set; }

        /// <summary>
        /// Gets or sets the dimensioning's identifier (an abbreviation, as its measurement and formula
        /// siblings carry it) and the abbreviation of the measurement it was first made for.
        /// </summary>
        string Identifier { get; set; }

        string OriginalMeasureAbbreviation { get; set; }

        /// <summary>
        /// Gets a new size entry of the dimensioning and a new concrete value of it, which a template
        /// (setter 53) fills and then adds (<c>AddSizeSpecificDimensioningData</c>,
        /// <c>AddConcreteDimensioningData</c>); each read gives a new one.
        /// </summary>
        ISizeSpecificDimensioningData Designation { get; }

        IConcreteDimensioningData DimensioningConcreteData { get; }

        /// <summary>
        /// Gets or sets the relevancy and the visibility category a template (setter 90) gives a
        /// dimensioning; each keeps what is set.
        /// </summary>
        int TelrozoRelevancy { get; set; }

        int VisibilityShapeCategory { get; set; }

        /// <summary>
        /// Gets or sets the level flag and the containment key a template (setter 79) gives a
        /// dimensioning; each keeps what is set.
        /// </summary>
        bool IsL3 { get; set; }

        Key16 ContainmentKey { get; set; }

        /// <summary>
        /// Gets or sets the size label, size id and version key a template (setter 82) gives a
        /// dimensioning; each keeps what is set.
        /// </summary>
        string SizeLabel { get; set; }

        int SizeId { get; set; }

        Key16 VersionKey { get; set; }

        /// <summary>
        /// Gets or sets the query, the name id and whether values may change, as a template
        /// (setter 30) gives them a reference row; each keeps what is set.
        /// </summary>
        string Query { get; set; }

        Guid NameId { get; set; }

        bool AllowValueChanges { get; set; }

        /// <summary>
        /// Gets or sets the number of decimal places and the dimensioning type (and whether it is
        /// enabled) a template (setter 111) gives a dimensioning; each keeps what is set.
        /// </summary>
        int NumberOfDecimalPlaces { get; set; }

        int DimensioningType { get; set; }

        bool DimensioningTypeEnabled { get; set; }

        /// <summary>
        /// Gets or sets the visibility dependency a template (setter 117) gives a dimensioning;
        /// keeps what is set.
        /// </summary>
        Key16 VisibilityDependency { get; set; }

        /// <summary>
        /// Gets or sets the tooltip, the calculation's display format and tooltip and the id of the
        /// grading point a template (setter 81) gives a dimensioning; each keeps what is set.
        /// </summary>
        string Tooltip { get; set; }

        string CalcDisplayFormat { get; set; }

        string CalcTooltip { get; set; }

        Key16 GradingPointId { get; set; }

        /// <summary>
        /// Gets or sets whether the row comes from the template, its text rule and reference, its
        /// entitlement (distance, direction, reference measurement), notes and condition, as the
        /// templates 124 and 125 give them; each keeps what is set.
        /// </summary>
        bool FromAcd { get; set; }

        int IsaTextrule { get; set; }

        int RefIsa { get; set; }

        ushort EntitlementDistance { get; set; }

        Lanvemex.Components.Data.WellKnownData.EntitlementDirection EntitlementDirection { get; set; }

        Key16? EntitlementReferenceMeasurementItemId { get; set; }

        string Notes { get; set; }

        Guid When { get; set; }

        /// <summary>
        /// Gets or sets the measurement key.
        /// </summary>
        Key16? MeasurementKey { get; set; }

        /// <summary>
        /// Gets or sets the formula key.
        /// </summary>
        Key16? FormulaKey { get; set; }

        /// <summary>
        /// Gets or sets the id of the shape.
        /// </summary>
        /// <remarks>
        /// Id is a <see cref="ASingleShapeData"/>, <see cref="AConnectionShapeData"/> or a <see cref="AControlPointShapeData"/>.
        /// Use ShapeFactory or ApplicationSettingsDictionary to Get the id.
        /// </remarks>
        System.Guid ShapeTypeControlId { get; set; }

        /// <summary>
        /// Gets the size specific dimension values.
        /// </summary>
        [NotNull]
        IEnumerable<ISizeSpecificDimensioningData> SizeSpecificDimensioningDataCollection { get; }

        /// <summary>
        /// Creates an empty <see cref="ISizeSpecificDimensioningData"/>.
        /// </summary>
        [NotNull]
        ISizeSpecificDimensioningData CreateSizeSpecificDimensioningData();

        /// <summary>
        /// Gets the concrete dimension values.
        /// </summary>
        [NotNull]
        IEnumerable<IConcreteDimensioningData> ConcreteDimensioningDataCollection { get; }

        /// <summary>
        /// Creates an empty <see cref="IConcreteDimensioningData"/>.
        /// </summary>
        [NotNull]
        IConcreteDimensioningData CreateConcreteDimensioningData();

        #endregion
        /// <summary>
        /// Whether the item is commented out, what it measures, the ids of the grading points it
        /// runs from and to (the points' <see cref="ITableItemRefGradingPoint.PointId"/>), how its
        /// text is shown and the key of its extension line interval, as the table template 99
        /// sets them.
        /// </summary>
        bool IsCommented { get; set; }

        DimensionMeasurementKind MeasurementKind { get; set; }

        Guid FirstGradingPointRef { get; set; }

        Guid SecondGradingPointRef { get; set; }

        DimensionTextKind TextDimensionInternal { get; set; }

        Key16 Outstrichinterval { get; set; }

        /// <summary>
        /// Whether the item adjusts or grades (a <see cref="Tables.GradingType"/>) and its column,
        /// as the table template 97 sets them.
        /// </summary>
        int GradingType { get; set; }

        int ColIndex { get; set; }

        /// <summary>
        /// Whether the grading of the dimensioning is checked, as the segment template 60 sets it.
        /// </summary>
        bool CheckGrading { get; set; }

        /// <summary>
        /// The key and id of the shape code the item belongs to, whether it is a part table's
        /// item, and the keys of the items it depends on and is checked against, as the segment
        /// template 38 sets them.
        /// </summary>
        Key16 ShapeCodeRef { get; set; }

        Guid ShapeCodeId { get; set; }

        bool IsEPartTable { get; set; }

        Key16 DependentTableItemRefKey { get; set; }

        Key16 PlausibilityTableItemRefKey { get; set; }

        /// <summary>
        /// Whether the item is dimensioned automatically, the keys of the single shape and base
        /// shape it measures and the id of its base shape size, as the segment template 34 sets them.
        /// </summary>
        bool FlagAutoDimensioning { get; set; }

        Key16 SingleShapeKey { get; set; }

        Key16 BaseShapeKey { get; set; }

        Guid BaseShapeSizeGuid { get; set; }

        /// <summary>
        /// The values a body feature template (setter 80) gives a dimensioning item: whether it
        /// considers the measures, its measure offset, whether it takes an angle and the offset
        /// angle, and the top figure it belongs to; each keeps what is set.
        /// </summary>
        bool ConsiderMeasures { get; set; }

        DoubleValue MeasureOffset { get; set; }

        bool AngleSpecification { get; set; }

        DoubleValue OffsetAngle { get; set; }

        int TopFigureId { get; set; }

        /// <summary>
        /// The text keys a template (setter 6) gives a dimensioning row: its bounds (the shape it
        /// is for), the referenced dimension's and its own key suffixes and its cell group's, each
        /// keeping what is set; <c>KeywordKey</c> and <c>LockedValue</c> are other names
        /// of <see cref="Identifier"/> and <see cref="DontAllowModifications"/>, and the entries read,
        /// changed and assigned back are the <c>Create...</c> and <c>Add...</c> forms.
        /// </summary>
        string Bounds { get; set; }

        string ReferencedDimensionKeySuffix { get; set; }

        string DimensionForCellGroupKeySuffix { get; set; }

        string DimensionKeySuffix { get; set; }

        string KeywordKey { get; set; }

        bool LockedValue { get; set; }

        ISizeSpecificDimensioningData SizeSpecificDimensioningData { get; set; }

        IConcreteDimensioningData ConcreteDimensioningData { get; set; }

        /// <summary>
        /// Whether a template's (setter 4) row shows only its first valid dimension and its
        /// significance values, each keeping what is set; its <c>ManualPointId</c> and <c>Name</c>
        /// are other names of <see cref="BaseShapeSizeGuid"/> and <see cref="Identifier"/>.
        /// </summary>
        bool ShowOnlyFirstValidDimension { get; set; }

        Key16? SignificanceValue { get; set; }

        Key16? SecondarySignificanceValue { get; set; }

        Guid ManualPointId { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Whether a template's (setter 55) line displays its error, its measurement type, base
        /// value, default display and code, each keeping what is set; its <c>MeasurementName</c> is
        /// another name of <see cref="Identifier"/>.
        /// </summary>
        bool DisplayError { get; set; }

        MeasurementType MeasurementType { get; set; }

        double BaseValue { get; set; }

        int DefaultDisplay { get; set; }

        int Code { get; set; }

        string MeasurementName { get; set; }

        event EventHandler<EventArgs<ConcreteDimensioningDataChangeType, IConcreteDimensioningData>> ConcreteDimensioningDataCollectionChanged;
        event EventHandler<EventArgs<SizeSpecificDimensioningDataChangeType, ISizeSpecificDimensioningData>> SizeSpecificDimensioningDataCollectionChanged;
        event EventHandler<EventArgs<TableItemRefDimensioningProperties>> TableItemChanged;

        /// <summary>
        /// Whether a template's (setter 33) dimensioning is variable, the label of its shape and
        /// the text keys of its measure offsets along X and Y; each keeps what is set.
        /// </summary>
        bool IsVariable { get; set; }

        string ShapeLabel { get; set; }

        string DimensioningMeasureOffsetX { get; set; }

        string DimensioningMeasureOffsetY { get; set; }

        /// <summary>
        /// The rule id and the text ids of its segment and reference segment a template (setter 7)
        /// gives a dimensioning; each keeps what is set.
        /// </summary>
        Guid RuleGuid { get; set; }

        string SegId { get; set; }

        string RefSegId { get; set; }

        /// <summary>
        /// The text key of the parent a template's (setter 119) dimensioning is grouped under; keeps
        /// what is set.
        /// </summary>
        string ParentKey { get; set; }

        /// <summary>
        /// The technical characteristics, component rule id and master rule a template (setter
        /// 118) gives a dimensioning; each keeps what is set.
        /// </summary>
        string TechnicalCharacteristics { get; set; }

        int ComponentRuleId { get; set; }

        int MasterRule { get; set; }

        /// <summary>
        /// The template 83's values; kept as set.
        /// </summary>
        int FormatKey { get; set; }

        int NameKey { get; set; }

        int ShortNameImageKey { get; set; }

        /// <summary>
        /// The template 5's values; kept as set.
        /// </summary>
        bool IsBackBlockItem { get; set; }

        int BlockNumberForDisplay { get; set; }

        int BlockNumberScaleAreaType { get; set; }

        Key16? FixedSectorNumber { get; set; }

        /// <summary>
        /// The template 39's values; kept as set.
        /// </summary>
        string Koordinate { get; set; }

        Key16? DependingKey { get; set; }

        /// <summary>
        /// The template 84's values; kept as set.
        /// </summary>
        bool IsDirectional { get; set; }

        string BaseShapeUserId { get; set; }

        string UserId { get; set; }

        Key16? ImagedPointsBaseShapeUserId { get; set; }

        /// <summary>
        /// The template 54's values; kept as set.
        /// </summary>
        bool OptionalDimensioning { get; set; }

        Key16 HGrad { get; set; }

        System.Guid HNr { get; set; }

        Key16 Vergleichsgroesse { get; set; }

        Key16 EpRef { get; set; }

        Key16 SpRef { get; set; }

        /// <summary>
        /// The template 37's values; kept as set.
        /// </summary>
        Key16 ShapeIndex { get; set; }

        Key16 Id { get; set; }

        Key16 GroupId { get; set; }

        Key16 ReferenceId { get; set; }

        /// <summary>
        /// The template 57's values; kept as set.
        /// </summary>
        bool Checked { get; set; }

        Key16 DisplayValue { get; set; }

        System.Guid TypeId { get; set; }

        Key16? LockedKey { get; set; }

        Key16? ReferenceKey { get; set; }

        /// <summary>
        /// The template 98's values; kept as set.
        /// </summary>
        string DimensioningSpecification { get; set; }

        string DimensionText { get; set; }

        Key16 DrawingOrColor { get; set; }

        /// <summary>
        /// The template 59's values; kept as set.
        /// </summary>
        Key16 Layer { get; set; }

        System.Guid ModelId { get; set; }

        Key16 GroupKey { get; set; }

        Key16 LinkKey { get; set; }

        /// <summary>
        /// The template 22's values; kept as set.
        /// </summary>
        bool DirectInput { get; set; }

        /// <summary>
        /// The template 134's values; kept as set.
        /// </summary>
        bool IsAlternativeDim { get; set; }

        Key16? ParentDimensionID { get; set; }

        Key16? ReferenceDimensionID { get; set; }

        /// <summary>
        /// The key a basic-data template (setter 113) gives a dimensioning that can be fitted after a
        /// style is received; keeps what is set.
        /// </summary>
        Key16 CanBeFittedAfterStyleReceipt { get; set; }

        /// <summary>
        /// The mark index a template (setter 139) gives a dimensioning; keeps what is set.
        /// </summary>
        int TargetMarkIndex { get; set; }
        /// Whether a dimensioning is taken from nature, its name key and its tag (a template's, setter
        /// 27); each keeps what is set.
        bool IsFromNature { get; set; }

        global::Lanvemex.Components.Data.Key16 NameDimensioning { get; set; }

        string Name2DimensioningTag { get; set; }

        /// The offset, limits and comparing flag a basic-data template (setter 56) gives a
        /// dimensioning; each keeps what is set.
        global::Lanvemex.Components.Data.Key16 Offset { get; set; }

        global::Lanvemex.Components.Data.Key16 PositiveLimit { get; set; }

        global::Lanvemex.Components.Data.Key16? DownLimit { get; set; }

        bool IsComparing { get; set; }

        /// The measuring limits, construction info, formula id and symbol a template (setter 75) gives a
        /// dimensioning; each keeps what is set.
        bool UseMeasuringMin { get; set; }

        global::Lanvemex.Components.Data.Key16 MeasuringMin { get; set; }

        global::Lanvemex.Components.Data.Key16 MeasuringMax { get; set; }

        global::Lanvemex.Components.Data.Key16 ConstructionInfo { get; set; }

        string FormulaId { get; set; }

        global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        /// The text rotation, layer, note, segment colour and words a template (setter 51) gives a
        /// dimensioning; each keeps what is set.
        bool HorizontalRotateText { get; set; }

        int RotateDegrees { get; set; }

        string LayerNameEngineering { get; set; }

        string Note { get; set; }

        global::Lanvemex.Components.Data.Key16 SegmentColor { get; set; }

        string Words { get; set; }

        /// The key a basic-data template (setter 113) gives a dimensioning that can be fitted after the
        /// style's receipt; keeps what is set.
        /// </summary>

        /// <summary>
        /// The shape and size a template (setter 73) gives a dimensioning; each keeps what is set.
        /// </summary>
        global::Lanvemex.Components.Data.Key16 ShapeKey { get; set; }

        System.Guid SizeKey { get; set; }

        /// <summary>
        /// The type description, formula and variant references and the variant flag a basic-data
        /// template (setter 3.1) gives a dimensioning; each keeps what is set.
        /// </summary>
        System.Guid TypeDescriptionId { get; set; }

        global::Lanvemex.Components.Data.Key16? ReferenceToFormulaId { get; set; }

        bool DependsOnVariantOnly { get; set; }

        global::Lanvemex.Components.Data.Key16? ReferenceToVariantNumber { get; set; }

        /// <summary>
        /// The shape piece, data exchange flag, group and shape line a template (setter 50) gives a
        /// dimensioning; each keeps what is set.
        /// </summary>
        string ShapePiece { get; set; }

        bool UsedInDataExchange { get; set; }

        string Group { get; set; }

        int ShapeLine { get; set; }
    }
}
