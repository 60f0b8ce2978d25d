/*
 * Stores the dimensioning item's template values as auto-properties and provides the hook that its
 * owned entries call to report changes. Writing these properties does not call OnPropertyChanged,
 * so the owning table is marked modified only when a caller invokes the hook. Some members here
 * are the storage behind the second names used for the body template values. Two read-only members
 * keep nothing and build their result on each read.
 */
#pragma warning disable 1591
namespace Game.Data.PatternData.Tables
{
    using System;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The dimensioning item's values that the table templates give it and it holds nowhere else
    /// (ITableItemRefDimensioning): each keeps what is set.
    /// </summary>
    internal sealed partial class TableItemRefDimensioning
    {
        /// <summary>
        /// Called by the owned size-specific and concrete entries (GDD, QDD) after a change: marks the
        /// owning table modified, as the item does after its own changes.
        /// </summary>
        internal void OnPropertyChanged()
        {
            // The null-conditional call skips the mark when cap is null and throws nothing, so
            // callers need no check of their own; a change reported while cap is null leaves
            // nothing marked.
            cap?.SetModified();
        }

        /// <summary>
        /// Independent of DontAllowModifications and LockedValue: setting this flag leaves those
        /// unchanged.
        /// </summary>
        public bool AllowValueChanges { get; set; }

        public Key16 BaseShapeKey { get; set; }

        /// <summary>
        /// Also read and written as ManualPointId; it holds Guid.Empty until set.
        /// </summary>
        public Guid BaseShapeSizeGuid { get; set; }

        /// <summary>
        /// Like the other Key16? members here, it starts as null, so null stands for a value that
        /// was never given.
        /// </summary>
        public Key16? BigDiameterTolerance { get; set; }

        public DimensioningType BigDiameterType { get; set; }

        /// <summary>
        /// String members here start as null rather than empty, so readers should expect null until
        /// a template sets them.
        /// </summary>
        public string CalcDisplayFormat { get; set; }

        public string CalcTooltip { get; set; }

        public bool CheckGrading { get; set; }

        public int ColIndex { get; set; }

        public string Comment { get; set; }

        public Key16 ContainmentKey { get; set; }

        public string Context { get; set; }

        public string CoordinationPoint { get; set; }

        public Key16 DependentTableItemRefKey { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Built on each read by CreateSizeSpecificDimensioningData, the same call behind
        /// SizeSpecificDimensioningData; it has no setter and stores nothing here.
        /// </summary>
        public ISizeSpecificDimensioningData Designation => CreateSizeSpecificDimensioningData();

        /// <summary>
        /// Read-only counterpart of ConcreteDimensioningData: each read calls
        /// CreateConcreteDimensioningData.
        /// </summary>
        public IConcreteDimensioningData DimensioningConcreteData => CreateConcreteDimensioningData();

        /// <summary>
        /// An int, not the DimensioningType enum that BigDiameterType uses; the two hold separate
        /// values.
        /// </summary>
        public int DimensioningType { get; set; }

        public bool DimensioningTypeEnabled { get; set; }

        /// <summary>
        /// Also exposed as LockedValue, so either name reads and writes this one flag.
        /// </summary>
        public bool DontAllowModifications { get; set; }

        public Lanvemex.Components.Data.WellKnownData.EntitlementDirection EntitlementDirection { get; set; }

        public ushort EntitlementDistance { get; set; }

        public Key16? EntitlementReferenceMeasurementItemId { get; set; }

        public string ExportMode { get; set; }

        public Guid FirstGradingPointRef { get; set; }

        public bool FlagAutoDimensioning { get; set; }

        public string FormulaReference { get; set; }

        public bool FromAcd { get; set; }

        public Key16 GradingPointId { get; set; }

        public int GradingType { get; set; }

        /// <summary>
        /// The single value behind KeywordKey, Name and MeasurementName: writing any of the four
        /// changes what all four read.
        /// </summary>
        public string Identifier { get; set; }

        public bool IsBasicInfoEditable { get; set; }

        public bool IsCommented { get; set; }

        public bool IsEPartTable { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsHidden { get; set; }

        public bool IsL3 { get; set; }

        public bool IsOrzSensitive { get; set; }

        public int IsaTextrule { get; set; }

        public System.Guid MeasurementIndependentDecimalPlaces { get; set; }

        public DimensionMeasurementKind MeasurementKind { get; set; }

        public Guid NameId { get; set; }

        public string Notes { get; set; }

        public int NumberOfDecimalPlaces { get; set; }

        public string OriginalMeasureAbbreviation { get; set; }

        public Key16 Outstrichinterval { get; set; }

        public Key16 PhysicalLengthUnitType { get; set; }

        public Key16 PlausibilityTableItemRefKey { get; set; }

        public string Query { get; set; }

        public int RefIsa { get; set; }

        public string RowCaption { get; set; }

        public string ScaleFactorX { get; set; }

        public string ScaleFactorY { get; set; }

        public int ScaleKey95337 { get; set; }

        public Guid SecondGradingPointRef { get; set; }

        public Guid ShapeCodeId { get; set; }

        public Key16 ShapeCodeRef { get; set; }

        public Key16 SingleShapeKey { get; set; }

        public int SizeId { get; set; }

        public string SizeLabel { get; set; }

        public int TelrozoRelevancy { get; set; }

        public DimensionTextKind TextDimensionInternal { get; set; }

        public string Tooltip { get; set; }

        public string UnitName { get; set; }

        public string UsageType { get; set; }

        /// <summary>
        /// Explicit implementation: Kind is reached only through an ITableItemRefDimensioning
        /// reference, not through the class type, and is stored apart from DimensioningType and
        /// MeasurementKind.
        /// </summary>
        string ITableItemRefDimensioning.Kind { get; set; }

        public Key16 VersionKey { get; set; }

        public DimensioningVerticalMode VerticalMode { get; set; }

        public double VerticalValue { get; set; }

        public Key16 VisibilityDependency { get; set; }

        public int VisibilityShapeCategory { get; set; }

        public Guid When { get; set; }

        public string TechnicalCharacteristics { get; set; }

        public int ComponentRuleId { get; set; }

        public int MasterRule { get; set; }

        public int FormatKey { get; set; }

        public int NameKey { get; set; }

        public int ShortNameImageKey { get; set; }

        public bool IsBackBlockItem { get; set; }

        public int BlockNumberForDisplay { get; set; }

        public int BlockNumberScaleAreaType { get; set; }

        public Key16? FixedSectorNumber { get; set; }

        public string Koordinate { get; set; }

        public Key16? DependingKey { get; set; }

        public bool IsDirectional { get; set; }

        public string BaseShapeUserId { get; set; }

        public string UserId { get; set; }

        public Key16? ImagedPointsBaseShapeUserId { get; set; }

        public bool OptionalDimensioning { get; set; }

        public Key16 HGrad { get; set; }

        public System.Guid HNr { get; set; }

        public Key16 Vergleichsgroesse { get; set; }

        public Key16 EpRef { get; set; }

        public Key16 SpRef { get; set; }

        public Key16 ShapeIndex { get; set; }

        public Key16 Id { get; set; }

        public Key16 GroupId { get; set; }

        public Key16 ReferenceId { get; set; }

        public bool Checked { get; set; }

        public Key16 DisplayValue { get; set; }

        public System.Guid TypeId { get; set; }

        /// <summary>
        /// Stored on its own; it does not follow DontAllowModifications or LockedValue.
        /// </summary>
        public Key16? LockedKey { get; set; }

        public Key16? ReferenceKey { get; set; }

        public string DimensioningSpecification { get; set; }

        public string DimensionText { get; set; }

        public Key16 DrawingOrColor { get; set; }

        public Key16 Layer { get; set; }

        public System.Guid ModelId { get; set; }

        public Key16 GroupKey { get; set; }

        public Key16 LinkKey { get; set; }

        public bool DirectInput { get; set; }

        public bool IsAlternativeDim { get; set; }

        public Key16? ParentDimensionID { get; set; }

        public Key16? ReferenceDimensionID { get; set; }

        public global::Lanvemex.Components.Data.Key16 CanBeFittedAfterStyleReceipt { get; set; }

        public int TargetMarkIndex { get; set; }
        public bool IsFromNature { get; set; }

        public global::Lanvemex.Components.Data.Key16 NameDimensioning { get; set; }

        public string Name2DimensioningTag { get; set; }

        public global::Lanvemex.Components.Data.Key16 Offset { get; set; }

        public global::Lanvemex.Components.Data.Key16 PositiveLimit { get; set; }

        /// <summary>
        /// Nullable, unlike PositiveLimit, so only the lower limit can be left unset as null.
        /// </summary>
        public global::Lanvemex.Components.Data.Key16? DownLimit { get; set; }

        public bool IsComparing { get; set; }

        public bool UseMeasuringMin { get; set; }

        /// <summary>
        /// Kept whatever UseMeasuringMin says; this class does not clear it when that flag is
        /// false.
        /// </summary>
        public global::Lanvemex.Components.Data.Key16 MeasuringMin { get; set; }

        public global::Lanvemex.Components.Data.Key16 MeasuringMax { get; set; }

        public global::Lanvemex.Components.Data.Key16 ConstructionInfo { get; set; }

        public string FormulaId { get; set; }

        public global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        public bool HorizontalRotateText { get; set; }

        public int RotateDegrees { get; set; }

        public string LayerNameEngineering { get; set; }

        /// <summary>
        /// A separate string from Notes and Comment; writing one leaves the others unchanged.
        /// </summary>
        public string Note { get; set; }

        public global::Lanvemex.Components.Data.Key16 SegmentColor { get; set; }

        public string Words { get; set; }

        public global::Lanvemex.Components.Data.Key16 ShapeKey { get; set; }

        public System.Guid SizeKey { get; set; }

        public System.Guid TypeDescriptionId { get; set; }

        /// <summary>
        /// Stored apart from FormulaId and FormulaReference; nothing here keeps the three in step.
        /// </summary>
        public global::Lanvemex.Components.Data.Key16? ReferenceToFormulaId { get; set; }

        public bool DependsOnVariantOnly { get; set; }

        public global::Lanvemex.Components.Data.Key16? ReferenceToVariantNumber { get; set; }

        public string ShapePiece { get; set; }

        public bool UsedInDataExchange { get; set; }

        /// <summary>
        /// A string kept apart from GroupId and GroupKey; setting one does not change the others.
        /// </summary>
        public string Group { get; set; }

        public int ShapeLine { get; set; }
    }
}
