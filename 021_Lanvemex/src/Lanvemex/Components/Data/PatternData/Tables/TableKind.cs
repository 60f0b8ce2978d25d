using System.Xml.Serialization;

namespace Lanvemex.Components.Data.PatternData.Tables {
  /// <summary>
  /// The numeric values are relied on outside this enum, so append new kinds only at the end;
  /// inserting or reordering shifts every later value.
  /// </summary>
  [Lanvemex.M1PlusRelevantAttribute]
  // Be sure only to add new tables at the and of the enumeration
  // not only because of the codefiles in the Js call functions with their enum value
  // but also because of the file project-2018-file
  public enum TableKind
  {
    // Unwichtige Tabellen zuerst, hoch frequentierte Tabelle als letztes definieren
    None,

    /// <summary>
    /// None stays at 0, so CarriageSpeed is 1 and each following kind counts up by one.
    /// </summary>
    CarriageSpeed,
    Color,
    ColorParameter,
    Cycle,
    PlatingColor,
    RackingCorrection,
    Reclaiming,
    StitchLength,
    StitchLengthSecond,
    TakeDownAuxiliary,
    TakeDownMain,
    Yci,
    Yc,
    YcTrack,
    Ydi,                                    // hier in dieser Software nicht bearbeitbar, zwecks Sintralgenerierung aus der DMAPIGE.dll übernommen
    Ypi,
    ShapeLine,                              // Projektverwaltung
    ShapeMark,                              // Projektverwaltung
    SintralPrint,
    RowRangeMark,                           // Projektverwaltung
    YarnCarrier,
    MultiSystemColor,
    RowSintralFunctionCall,
    GlobalSintralFunctionCall,
    RangeAttribute,                         // Projektverwaltung
    /// <summary>
    /// Kept although obsolete, because removing it would shift the values of every later kind.
    /// </summary>
    [System.Obsolete("Do not use anymore - Measurement2 is the new good kind")]
    Measurement,
    /// <summary>
    /// The kind to use for measurements in place of Measurement.
    /// </summary>
    Measurement2,
    Formula,
    Dimensioning,
    FabricPiece,
    GradingPoint,
    StitchDensity,
    ControlDimensioning,
    KnittingRangeType,
    Yarn,
    YarnToColorAssignment,
    BackgroundImages,
    Jacquard,
    Order,
    YarnMeasureWheel,
    ColorAssignment,
    GradingPointGrouping,
    HorizontalInterfaceL,
    HorizontalInterfaceR,
    HorizontalInterfaceLC,
    AuxTakeDown,
    MainTakeDown,
    FineTakeDown,
    ControlLamella,
    ControlLamellaNew,
    YarnCarrierTypeYPI,
    YarnCarrierTypeYCI,
    YarnCarrierTypeYDI,
    YarnCarrierTypeU,
    YarnCarrierTypeYE,
    YarnCarrierTypeF,
    // Table kinds the table base's key generation names
    Standard,
    Technics,
    StructuresAndCustomGauges,
    StructuresOnly,
    GeneratedShapes,
    GeneratedCustomGauges,
    ClosedLoopAndGauge,
    AutomaticShrinkingTensioning,
    NoStructureNoLoop,
    strickerMapping,
    sockTensions,
    bootTensions,
    TensioningRangesForManualTension,
    KnittingElementSet,
    VectoringAuxiliaryFabricTypes,
    Symbols,
    Symbols2,
    WarpSymbols,
    SessionTable,
    AssignAttributeTable,
    // Table kinds the view mode parameters name
    PageChart,
    UnitChart,
    Other,
    // Table kinds the table base view models name for tables that keep a list of items in the
    // global status; no table has them
    UpperCorrugation,
    PeriodTable,
    PeriodTableItem,
    // The prefeeder table the yarn carrier table view model names; no table has it
    Prefeeder,
    // The macro, Sintral and outstation table kinds whose keys ItemDataBase unpacks into a main and
    // a sub index, and the vocabulary and station kinds it counts direct values of; no table has
    // them
    Actions,
    MacroActions,
    SintralActions,
    MacroLines,
    MacroCycles,
    MacroInquiries,
    MacroExceptions,
    MacroConditions,
    MacroVariables,
    OutstationModules,
    TimedCommands,
    Vocabulary,
    Stations,
    ExternalStations,
    // The label table's kind, as the label table names it; no other table has it
    kLabels,
    // The template tables the template manager (VisionLogic) loads by their template file names and
    // that no table has: loop lengths, stitch length limits and additions, take-down
    // and yarn carrier base positions, the grading and segment templates, backing and rotation
    SCHLAUFENLAENGE,
    SCHLAUFENLAENGE2,
    STRICKLAENGE_LIMIT,
    STRICKLAENGE_LIMIT2,
    STRICKLAENGE_ADD,
    LGS,
    LGS2,
    RUECKSEITE2,
    RUEGE_YCIS,
    YCIS_BASISPOSI,
    DMP,
    DMS,
    DMF,
    LAB,
    FAB,
    GRA,
    GRA2,
    GRA3,
    GRAC,
    GRAS,
    ABSCHREIBUNG,
    SEGMENT,
    SEGMEA_NORMIERT,
    Rotation,
    BACKING,
    CONTROL_SPEED2,
    STITCHLENGTHSEC2,
    // The table kinds the global status's drawing attribute mappings name; no table has them
    ApiControlData,
    ApiInterpolationParameter,
    Design,
    Drawing,
    FitData,
    FitKennLengthUnderThread,
    FitNeedle,
    FitRgn,
    FitRowHeight,
    GlobalNeedle,
    Insert,
    Jacquard1,
    Jacquard2,
    Jacquard3,
    KnittingElement,
    Needle,
    Needle1,
    Needle2,
    Point,
    ReclaimingFront,
    ReclaimingRear,
    SintralFunction,
    StitchLengthFront,
    StitchLengthRear,
    StitchLengthSecondFront,
    StitchLengthSecondRear,
    Table3DGrade,
    TableLegacyReport,
    Table3Ddraw,
    // Tables a shape may create beside its own (ShapeData.CanCreateTable).
    MachineConfig,
    YarnTension,
    PreSetting,
    TranslationMemory,
    // The grading tables that the table set (TableData) creates for its presenter and reads
    // back from a file's table elements.
    KnittingInstructions,
    Cam,
    CutAndSew,
    FabricCurl,
    FabricTension,
    FinishEnd,
    NeedleMovement_MK,
    NeedleMovement_FF,
    NeedleMovement_BedShift,
    NeedleMovement_EasyLace,
    NeedleMovement_ARSa,
    NeedleMovement_Multigauge,
    NeedleMovement_Memory,
    NeedleMovement_Memotech,
    NeedleMovement_Wales,
    NeedleMovement_Jacquard,
    StitchFrequency,
    StitchLength_FIL,
    StitchLength_GRA,
    YarnStorageActivity,
    GradingDefinition_Art,
    GradingDefinition_Tension,
    GradingDefinition_FabricCurl,
    NeedleMovement_new,
    GradingDefinition_Marker,
    StichFrequenzGeschwindigkeit,
    GradingDefinition_Stichlaenge_FIL,
    GradingDefinition_Stichlaenge_GRA,
    // The first of the global Sintral group kinds, from which the global function
    // call item counts its group; no table has it.
    GlobalSintralGroupOutputCommandsCr4,
    // The table kinds a knitting element can create (its CanCreateTable); no table has them.
    FadingOut,
    ColorMatrix,
    Ypicular,
    Folding,
    FaultyDotFlag,
    PhonyNeedleCounters,
    VarioCam,
    ERCDistribution,
    Int16CarriageSpeedSintralSetting,
    CarByteStyleColor,
    BacksideFeeders,
    BendableCarriageSpeed,
    SignedInt16CarriageSpeedSintralSetting,
    HStitchCarriageSpeed,
    VarioCamSpeed,
    VarioCamTempo,
    VarioCamPrecision,
    DenierCalculation,
    // The dilatation (shrinkage) table of the infrastructure (FTD).
    Dilatation,
    // The tables a pattern element (PatternElement.CanCreateTable) creates beside every kind before
    // Copyright.
    Copyright,
    Comment,
    Menu,
    HighlightNow,
    SelectionNow,
    DirectionNow,
    CurrentRow,
    CurrentInstructionBlock,
    ParkingInstructionBlock,
    TransferMovesNow,
    CarriageIcons,
    Program,
    Operands,
    // The shape lines a shape's offset or grading creates beside the drawn ones (the control
    // dimensioning reads their transformed lengths).
    TransformedLine,
    // The edit table, which a knitting element state always takes from the element itself (StateData.FindTableData).
    Edit,
    // The small plain template an image converted to a pattern element loads into its tables.
    SmallPlain,
    // The structure and needle system tables whose entries the state data's paste copies with the needles and rows.
    Structure,
    NeedleSystem,
    // The reference tables a pattern document (PatternDocument.CanCreateTable) creates beside the
    // other kinds.
    RefServo,
    RefBoostTable,
    RefYarnSettingsTable,
    RefAnyTable,
    RefColourPattern,
    RefMainSystem,
    RefExtensionControl,
    RefCarriageSelection,
    RefSourceTest,
    // The base tables of knitting elements, pattern elements and shapes, which the delocalizer
    // never copies as table entries (no table is of these kinds).
    KnittingElementsBase,
    PatternElementsBase,
    ShapesBase
  }
}
