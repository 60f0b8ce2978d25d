namespace Lanvemex.Components.Data.PatternData.State
{
  using System;

  /// <summary>Needle action values according to 1001 Data Exchange Format (Pattern-, Needle definition) </summary>
  public enum NeedleActionId : byte
  {
    /// <summary>Undefined, fatal</summary>
    Undefined = 0x00,
    /// <summary>
    /// NeedleActionId has no Flags attribute, so these values are distinct ids, not bits; compare
    /// them with equality.
    /// </summary>
    Not       = 0x01,   
    DontCare  = 0x02,      
    OutsideShape = 0x04,

    /// <summary>
    /// The actions of one needle bed side, as the needle action tools write them (0x05 to 0x1D).
    /// </summary>
    FrontStitch = 0x05,
    FrontTuck = 0x06,
    FrontFloat = 0x07,
    FrontTransfer = 0x08,
    FrontTransferredTuck = 0x09,
    FrontSink = 0x0A,
    FrontCastOff = 0x0B,
    FrontFcfbStitch = 0x0C,
    FrontFcfbFloatStitch = 0x0D,
    FrontHold = 0x0E,
    FrontHoldOption = 0x0F,
    FrontHoldAdd = 0x10,
    FrontHoldAddOption = 0x11,
    RearStitch = 0x12,
    RearMiss = 0x13,
    RearFloat = 0x14,
    RearTransfer = 0x15,
    RearInlayTransfer = 0x16,
    RearInlayCastoff = 0x17,
    RearHoldAdd = 0x18,
    RearHoldAddOption = 0x19,
    TuckLoopBackOnly = 0x1A,
    OutShaping = 0x1B,
    ClearMaterialType = 0x1C,
    CollectLayerOption = 0x1D,
    // named by the needle action insert ribbon commands
    ST = 0x1E,
    // named by the needle action insert ribbon commands
    BT = 0x1F,
    // named by the needle action insert ribbon commands
    None = 0x22,

    /// <summary>
    /// The high nibble groups the actions: 0x2_ for loop sinking and cast off, 0x4_ for deliver and
    /// receive, 0x5_ for view variants, and 0x8_ for stitch-forming actions.
    /// </summary>
    LoopSinking = 0x20,
    CastOff  = 0x21,
    Deliver = 0x40,
    DeliverAdditionalCross = 0x41,
    ReceiveAdditionalCross = 0x42,
    DeliverAuto = 0x43,
    DeliverAutoAdditionalCross = 0x44,
    ReceiveAutoAdditionalCross = 0x45,
    OptionalCollectingTransfer = 0x46,
    DeliverTechnic = 0x47,

    /// <summary>
    /// From 0x50 to 0x5D, every Left value is even and its Right partner is the next odd value, for
    /// example 0x5C and 0x5D.
    /// </summary>
    ViewDeliverLeft    = 0x50,
    ViewDeliverRight   = 0x51,
    ViewReceiveLeft    = 0x52,
    ViewReceiveRight   = 0x53,
    ViewDeliverLeftAuto    = 0x54,
    ViewDeliverRightAuto   = 0x55,
    ViewReceiveLeftAuto    = 0x56,
    ViewReceiveRightAuto   = 0x57,
    ViewDeliverLeftAdditional    = 0x58,
    ViewDeliverRightAdditional   = 0x59,
    ViewReceiveLeftAdditional    = 0x5A,
    ViewReceiveRightAdditional   = 0x5B,

    ViewDeliverLeftFloat    = 0x5C,
    ViewDeliverRightFloat   = 0x5D, 

    Stitch  = 0x80,
    Tuck    = 0x81,
    SplitStitch = 0x82,
    Float = 0x83,
    StitchWithTransferToThisSide = 0x84,
    TuckWithTransferToThisSide   = 0x85,
    FloatWithTransferFront = 0x86,
    FloatWithTransferRear = 0x87,

    DeliverFloat = 0x88,
    CastOffFloat = 0x89,
    SplitStitchWithTransferToThisSide = 0x8A,
    StitchWithTransferToOtherSide   = 0x8B,

    /// <summary>
    /// This is one past the highest action, 0x8B. An array indexed by action id needs 0x8C = 140
    /// slots, and a new action above 0x8B must raise this value.
    /// </summary>
    NeedleActionIdEnumSize = 0x8C,
    /// <summary>A miss-and-knit needle, counted for the hotspot offset of a pattern element (free id below the size).</summary>
    MissAndKnit = 0x03,
    /// <summary>
    /// The ids and masks that the needle action checks (ExtensionClassNeedleActionId)
    /// test, at free values (0x23 on).
    /// </summary>
    Transfer = 0x23,
    Knitting = 0x24,
    CastOffLoopSinking = 0x25,
    EmptyOrNANot = 0x26,
    EmptyAndAdditionalBites = 0x27,
    AdditionalBiteKnitting = 0x28,
    AdditionalBiteTransfer = 0x29,
    CastOffAdditionalBiteKnitting = 0x2A,
    CastOffAdditionalBiteLoopSinking = 0x2B,
    AllNeedlesKnit = 0x2C,
    X4 = 0x2D,
    SK1_AdditionalBite = 0x2E,
    AsymmetricAdditionalBiteKnitting = 0x2F,
    SK1_Transfer = 0x30,
    AsymmetricAdditionalBiteTransfer = 0x31,
    CastOffEmpty = 0x32,
    CastOffDontCare = 0x33,
    SK2 = 0x34,
    /// <summary>
    /// The insert actions that the needle action insert commands (LanvemexCommands.DeliverAndFloatInsertCommands.cs) name, at
    /// free values below the size; nothing reads them.
    /// </summary>
    NER_Insert = 0x35,
    Insert_5 = 0x36,
    Insert_6 = 0x37,
    Insert_8 = 0x38,
    Insert_12 = 0x39,
    Insert_13 = 0x3A,
    Insert_15 = 0x3B,
    Insert_16 = 0x3C,
    Insert_17 = 0x3D,
    Insert_21 = 0x3E,
    Insert_22 = 0x3F,
    Insert_23 = 0x48,
    Insert_24 = 0x49,
    Insert_25 = 0x4A,
    // The auxiliary needle actions the row data (RowData) looks for in a row, at free values.
    Pull = 0x4B,
    KickBack = 0x4C,
    Welt = 0x4D,
    DropStitch = 0x4E,
    // the front and rear actions of the needle action insert ribbon commands (LanvemexCommands.ShapeToolAndCastOffCommands.cs)
    CastOffFront = 0x5E,
    CastOffBack = 0x5F,
    CastOffCastOffFront = 0x60,
    CastOffCastOffBack = 0x61,
    LiftedCastOffFront = 0x62,
    LiftedCastOffBack = 0x63,
    RepeatedCastOffFront = 0x64,
    RepeatedCastOffBack = 0x65,
    DeliverAdditionalCrossFront = 0x66,
    DeliverAdditionalCrossBack = 0x67,
    DeliverAutoFront = 0x68,
    DeliverAutoBack = 0x69,
    DeliverAutoAdditionalCrossFront = 0x6A,
    DeliverAutoAdditionalCrossBack = 0x6B,
    // The select, hit, reserve and shogun actions of another machine's needle model that the Sintral check
    // import writes (SintralCheckImport), at the free values; the last three lie past NeedleActionIdEnumSize,
    // as no value below it is left.
    SelectMiss = 0x4F,
    ReserveSelectMiss = 0x6C,
    SelectReserveMiss = 0x6D,
    ReserveSelectHit = 0x6E,
    SelectHit = 0x6F,
    ReserveShogun = 0x70,
    ShogunReserve = 0x71,
    SelectReserveHit = 0x72,
    ShogunUndefined = 0x73,
    ReserveShogunUndefined = 0x74,
    HitShoulderMove = 0x75,
    ReserveHitShoulderMove = 0x76,
    ReserveHitMove = 0x77,
    HitMove = 0x78,
    ReserveSelectShoulder = 0x79,
    SelectReserveShoulder = 0x7A,
    ReserveShogunShoulder = 0x7B,
    ShogunReserveShoulder = 0x7C,
    HitFixing = 0x7D,
    ReserveHitFixing = 0x7E,
    ShogunHit = 0x7F,
    SelectShoulder = 0x8D,
    HitShogun = 0x8E,
    ReserveShogunHit = 0x8F,
    // The needle, wait and needle-and-thread actions of a circular machine that the jacquard transition
    // design writes and tests (JacquardTransitionDesign), past NeedleActionIdEnumSize.
    Needle = 0x90,
    Wait = 0x91,
    NeedleAndThread = 0x92,
    // The jacquard action the jacquard editor (DesignJacquard) writes on both beds of a jacquard needle, at the next free value.
    Jacquard = 0x93,
    // The knit, single and upside stitch and the all-needle actions of either bed that the floating
    // form updater fills a shape's form with (FloatingFormUpdater), past NeedleActionIdEnumSize.
    KnitStitch = 0x94,
    SingleStitch = 0x95,
    UpsideStitch = 0x96,
    FrontNeedleAll = 0x97,
    RearNeedleAll = 0x98,
    // A knitting element's cell, whose actions the element's own rows give (the shape rasterizer's
    // node fill), at the next free value.
    Element = 0x99,
    // The heel action the shape rasterizer's fade-out lines and shortened needles write, and the
    // half action its shadow pass stops at (RasterizeShape), at the next free values.
    Heel = 0x9A,
    Half = 0x9B,
    // A needle raised on its bed, which the shape rasterizer's action shape rows get (RasterizeShapeElement's Unfold),
    // at the next free value.
    NeedleUp = 0x9C
  }

  /// <summary> Pixel -> Needle allocation defined in the 1000 data exchange format </summary>
  [Flags]
  public enum NeedleAllocationId : byte
  {
    /// <summary>
    /// Empty has no bits set, so HasFlag(Empty) is true for every value; test for it with equality.
    /// </summary>
    Empty = 0x00,

    Stitch = 0x01,
    Tuck = 0x02,
    Split = 0x04,
    DoubleStitch = 0x08,
    TuckOnStich = 0x10,

    /// <summary>
    /// LayerL1 is a layer bit OR'd onto a base allocation: StitchL1 = Stitch | LayerL1 = 0x01 |
    /// 0x20 = 0x21. Masking with ~LayerL1 gives the base kind back.
    /// </summary>
    LayerL1 = 0x20,

    StitchL1 = 0x21,
    TuckL1 = 0x22,
    SplitL1 = 0x24,
    DoubleStitchL1 = 0x28,
    /// <summary>
    /// TuckOnStich | LayerL1 = 0x10 | 0x20 = 0x30.
    /// </summary>
    TuckOnStichL1 = 0x30,
    // The transfer and receive marks the knit vector cache colours an occupancy symbol by, on the
    // two free bits.
    Transfer = 0x40,
    Receive = 0x80
  }

  /// <summary>
  /// Enum with the specific kind of needle cell data or the complete needle data.
  /// The flags can be or'ed together.
  /// The order is especially not the order in the NeedleData instance!
  /// </summary>
  [Flags]
  public enum NeedleDataKind : long
  {
    /// <summary>Symbol id cell data kind</summary>
    SymbolId                 = 0x0000000000000001,
    /// <summary>Needle color front cell data kind</summary>
    ColorIndexesFront        = 0x0000000000000002,
    /// <summary>Needle color rear cell data kind </summary>
    ColorIndexesRear         = 0x0000000000000004,
    /// <summary>Needle action front cell data kind </summary>
    NeedleActionsFront       = 0x0000000000000008,
    /// <summary>Needle action rear cell data kind </summary>
    NeedleActionsRear        = 0x0000000000000010,
    /// <summary>KE key cell data kind </summary>
    KeKeys                   = 0x0000000000000020,
    /// <summary>SLV front cell data kind </summary>
    StitchLengthIndexesFront = 0x0000000000000040,
    /// <summary>SLV rear cell data kind </summary>
    StitchLengthIndexesRear  = 0x0000000000000080,
    /// <summary>Needle color on second stitch cam -> front cell data kind  </summary>
    StitchLengthSecondFront = 0x0000000000000100,
    /// <summary>Needle color on second stitch cam -> rear cell data kind  </summary>
    StitchLengthSecondRear  = 0x0000000000000200,
    /// <summary>KE offset cell data kind </summary>
    KeOffsetsX               = 0x0000000000000400,
    /// <summary>KE offset Y cell data kind </summary>
    KeOffsetsY               = 0x0000000000000800,
    /// <summary> needle allocation front cell data kind</summary>
    NeedleAllocationsFront   = 0x0000000000001000,
    /// <summary>Form module key cell data kind</summary>
    FormModuleKey            = 0x0000000000002000,
    /// <summary>Form module key of L1 cell data kind</summary>
    FormModuleKeyL1          = 0x0000000000004000,
    /// <summary>Shape flags cell data kind</summary>
    ShapeFlags               = 0x0000000000008000,
    /// <summary>Shape flags of L1 cell data kind</summary>
    ShapeFlagsL1             = 0x0000000000010000,
    /// <summary>Transfer blocking cell data kind</summary>
    TransferBlocking         = 0x0000000000020000,
    /// <summary>Technic insertion cell data kind </summary>
    TechnicInsertion         = 0x0000000000040000,
    /// <summary>Modification flag cell data kind</summary>
    ModificationFlag         = 0x0000000000080000,
    /// <summary>
    /// Each member is a single distinct bit, so kinds combine with |; for example,
    /// ColorIndexesFront | ColorIndexesRear = 0x6.
    /// </summary>
    ExpandFlags              = 0x0000000000100000,
    VisualSymbol             = 0x0000000000200000,
    Selection                = 0x0000000000400000,
    NeedleAllocationsRear    = 0x0000000000800000,
    NeedleAllocationsAuxFront= 0x0000000001000000,
    NeedleAllocationsAuxRear = 0x0000000002000000,
    SourceRow                = 0x0000000004000000,
    SourceNeedle             = 0x0000000008000000,
    Transparency             = 0x0000000010000000,
    ShapeLineKeyLeft         = 0x0000000020000000,
    ShapeLineKeyRight        = 0x0000000040000000,
    ShapeLineKeyTop          = 0x0000000080000000,
    /// <summary>
    /// From this bit, bit 32, upward the values need the 64-bit long base type. Narrowing a
    /// combination to int drops ShapeLineKeyBottom and every later kind.
    /// </summary>
    ShapeLineKeyBottom       = 0x0000000100000000,
    YarnArea                 = 0x0000000200000000,
    YarnCarrierColor         = 0x0000000400000000,
    NeedleRangeMarks         = 0x0000000800000000,
    ColorAssignmentKeys      = 0x0000001000000000,
    RasterReferenceKeys      = 0x0000002000000000,
    ProtectionFlags          = 0x0000004000000000,
    ChangedFlags             = 0x0000008000000000,
    JacquardKey              = 0x0000010000000000,
    SingleShapeKey           = 0x0000020000000000,
    // The row data's kinds (RowData), at the free bits; the kind with no side is both sides, an
    // "or sinker" kind its kind with the sinker bit (the bits ran out for them).
    YarnIndex2FrontRO        = 0x0000040000000000,
    YarnIndex2RearRO         = 0x0000080000000000,
    YarnIndex3FrontRO        = 0x0000100000000000,
    YarnIndex3RearRO         = 0x0000200000000000,
    TakeDownFrontRO          = 0x0000400000000000,
    TakeDownRearRO           = 0x0000800000000000,
    ControlFlagsRO           = 0x0001000000000000,
    ActionFlagsRO            = 0x0002000000000000,
    ActionControlFlagsRO     = 0x0004000000000000,
    FabricControlFlagsRO     = 0x0008000000000000,
    SinkerPositionRO         = 0x0010000000000000,
    AuxNeedleDetailRO        = 0x0020000000000000,
    NeedleActionDetailRO     = 0x0040000000000000,
    YarnCarrierRO            = 0x0080000000000000,
    RackingMarkRO            = 0x0100000000000000,
    RowSignsRO               = 0x0200000000000000,
    RowNumberOrDescriptionLSF= 0x0400000000000000,
    SinkerPositionOrSinkerROF= 0x0800000000000000,
    YarnIndex3RearROF        = 0x1000000000000000,
    ActionYarnIndex3ROF      = 0x2000000000000000,
    YarnIndex1FrontOrSinkerROF= 0x4000000000000000,
    YarnIndex1RearOrSinkerROF = unchecked((long)0x8000000000000000),
    YarnIndex3ROF            = YarnIndex3FrontRO | YarnIndex3RearRO,
    ActionFlagsOrSinkerROF   = ActionFlagsRO | SinkerPositionOrSinkerROF,
    AuxNeedleDetailOrSinkerROF= AuxNeedleDetailRO | SinkerPositionOrSinkerROF,
    YarnIndex2FrontOrSinkerROF= YarnIndex2FrontRO | SinkerPositionOrSinkerROF,
    YarnIndex2RearOrSinkerROF= YarnIndex2RearRO | SinkerPositionOrSinkerROF,
    /// <summary>Which border of its cell a shape line runs along (as the shape manager writes it): the
    /// four shape line key bits together (the free bits went to the row data's kinds)</summary>
    PatternShapeLineId       = ShapeLineKeyLeft | ShapeLineKeyRight | ShapeLineKeyTop | ShapeLineKeyBottom,
    // The kinds that the state data's paste, fill and reset (its pieces StateDataBase.SelectionCopy, .SelectionAndStorage, .RowFilling) and the pattern element mirroring name and that no kind here
    // means: no single bit is free, so each holds a running number under the top bit, a value no other member holds.
    SelectionKe              = unchecked((long)0x8000000000000000) | 0x1,
    SelectionStitchLengthSecondFront= unchecked((long)0x8000000000000000) | 0x2,
    SelectionStitchLengthSecondRear= unchecked((long)0x8000000000000000) | 0x3,
    SelectionTransfer        = unchecked((long)0x8000000000000000) | 0x4,
    SelectionColor           = unchecked((long)0x8000000000000000) | 0x5,
    Flags                    = unchecked((long)0x8000000000000000) | 0x6,
    FlagsFront               = unchecked((long)0x8000000000000000) | 0x7,
    FlagsRear                = unchecked((long)0x8000000000000000) | 0x8,
    Change                   = unchecked((long)0x8000000000000000) | 0x9,
    ShapeFront               = unchecked((long)0x8000000000000000) | 0xA,
    ShapeRear                = unchecked((long)0x8000000000000000) | 0xB,
    YarnFront                = unchecked((long)0x8000000000000000) | 0xC,
    YarnRear                 = unchecked((long)0x8000000000000000) | 0xD,
    Yarn                     = unchecked((long)0x8000000000000000) | 0xE,
    StructureFront           = unchecked((long)0x8000000000000000) | 0xF,
    StructureRear            = unchecked((long)0x8000000000000000) | 0x10,
    CarrierFront             = unchecked((long)0x8000000000000000) | 0x11,
    CarrierRear              = unchecked((long)0x8000000000000000) | 0x12,
    Carrier                  = unchecked((long)0x8000000000000000) | 0x13,
    CarrierAux               = unchecked((long)0x8000000000000000) | 0x14,
    ElementFront             = unchecked((long)0x8000000000000000) | 0x15,
    ElementRear              = unchecked((long)0x8000000000000000) | 0x16,
    DepthFront               = unchecked((long)0x8000000000000000) | 0x17,
    DepthRear                = unchecked((long)0x8000000000000000) | 0x18,
    Depth                    = unchecked((long)0x8000000000000000) | 0x19,
    Counter                  = unchecked((long)0x8000000000000000) | 0x1A,
    Module                   = unchecked((long)0x8000000000000000) | 0x1B,
    Sequence                 = unchecked((long)0x8000000000000000) | 0x1C,
    PressFoot1               = unchecked((long)0x8000000000000000) | 0x1D,
    PressFootPairing1        = unchecked((long)0x8000000000000000) | 0x1E,
    PressFootCutParameter1   = unchecked((long)0x8000000000000000) | 0x1F,
    PressFootNoPress1        = unchecked((long)0x8000000000000000) | 0x20,
    PressFootChange12        = unchecked((long)0x8000000000000000) | 0x21,
    PressFootPairing12       = unchecked((long)0x8000000000000000) | 0x22,
    PressFootLimitDepth12    = unchecked((long)0x8000000000000000) | 0x23,
    StitchLength2            = unchecked((long)0x8000000000000000) | 0x24,
    StitchLengthFw           = unchecked((long)0x8000000000000000) | 0x25,
    Shape                    = unchecked((long)0x8000000000000000) | 0x26,
    ThreadColor1             = unchecked((long)0x8000000000000000) | 0x27,
    ThreadColor2             = unchecked((long)0x8000000000000000) | 0x28,
    ThreadColorFw            = unchecked((long)0x8000000000000000) | 0x29,
    TimeId                   = unchecked((long)0x8000000000000000) | 0x2A,
    Machining                = unchecked((long)0x8000000000000000) | 0x2B,
    NeedleAction             = unchecked((long)0x8000000000000000) | 0x2C,
    NeedleActionFw           = unchecked((long)0x8000000000000000) | 0x2D,
    NeedleAllocation         = unchecked((long)0x8000000000000000) | 0x2E,
    NeedleAllocationFw       = unchecked((long)0x8000000000000000) | 0x2F,
    NeedleShape              = unchecked((long)0x8000000000000000) | 0x30,
    NeedleStitchLengthFlags  = unchecked((long)0x8000000000000000) | 0x31,
    NeedleSpacingUp          = unchecked((long)0x8000000000000000) | 0x32,
    NeedleSpacingUpKeep      = unchecked((long)0x8000000000000000) | 0x33,
    NeedleActionFixed        = unchecked((long)0x8000000000000000) | 0x34,
    ForegroundColor          = unchecked((long)0x8000000000000000) | 0x35,
    BackgroundColor          = unchecked((long)0x8000000000000000) | 0x36,
    FormatAttribute          = unchecked((long)0x8000000000000000) | 0x37,
    FormatAttributeEx        = unchecked((long)0x8000000000000000) | 0x38,
    Checked                  = unchecked((long)0x8000000000000000) | 0x39,
    TrimData                 = unchecked((long)0x8000000000000000) | 0x3A,
    // The two kinds whose change the design state's yarn feed warnings follow.
    YarnFed                  = unchecked((long)0x8000000000000000) | 0x3B,
    IntermediateStitch       = unchecked((long)0x8000000000000000) | 0x3C,
    // The drawing pattern kinds Vision's extensions map drawing attributes to.
    KNITAREA                 = unchecked((long)0x8000000000000000) | 0x3D,
    BACKGROUNDPATTERN        = unchecked((long)0x8000000000000000) | 0x3E,
    DRAWINGSTRUCKPATTERN     = unchecked((long)0x8000000000000000) | 0x3F,
    DRAWINGLIFTINGPATTERN    = unchecked((long)0x8000000000000000) | 0x40,
    PLACINGPATTERN           = unchecked((long)0x8000000000000000) | 0x41,
    INCREASEDECREASEPATTERN  = unchecked((long)0x8000000000000000) | 0x42,
    LIFTINGPATTERN           = unchecked((long)0x8000000000000000) | 0x43,
    WISHBONE                 = unchecked((long)0x8000000000000000) | 0x44,
    RESCUE                   = unchecked((long)0x8000000000000000) | 0x45,
    AUXILIARYP1              = unchecked((long)0x8000000000000000) | 0x46,
    EMPTY1                   = unchecked((long)0x8000000000000000) | 0x47,
    EMPTY2                   = unchecked((long)0x8000000000000000) | 0x48,
    // The knitting element region and marker kinds the pattern element mirroring names.
    KeRegion                 = unchecked((long)0x8000000000000000) | 0x49,
    KeMarker                 = unchecked((long)0x8000000000000000) | 0x4A,
    // The colour of both beds that a search and replace constraint sets (front and rear written together).
    ColorIndex               = unchecked((long)0x8000000000000000) | 0x4B,
    /// <summary>Every kind: all bits (a row's change flags are reset for all kinds at once)</summary>
    All                      = ~0L,
  }

  /// <summary>Marks every row within a range to avoid that the row will be expanded</summary>
  public enum NeedleRangeMark : byte
  {
    /// <summary>No mark</summary>
    Empty                     = 0x0,
    /// <summary>first row of a range which contains more than 3 rows</summary>
    StartRange                = 0x01,
    /// <summary>second row of a range which contains more than 3 rows</summary>
    RepeatRange1              = 0x02,
    /// <summary>third row of a range which contains more than 3 rows</summary>
    RepeatRange2              = 0x03,
    /// <summary>last row of a range</summary>
    EndRange                  = 0x04,
    /// <summary>first row which contains the content for the first position of a selection</summary>
    ChangeNeedleActionStart   = 0x05,
    /// <summary>occupancy group 1</summary>
    OccupancyGroup1           = 0x06,
    /// <summary>occupancy group 2</summary>
    OccupancyGroup2           = 0x07,
    /// <summary>last row which contains the content for the final position of a selection</summary>
    ChangeNeedleActionEnd     = 0x08,
    /// <summary>needle range marks 1 to 9, set from the needle range mark symbols</summary>
    Mark1                     = 0x09,
    Mark2                     = 0x0A,
    Mark3                     = 0x0B,
    Mark4                     = 0x0C,
    Mark5                     = 0x0D,
    Mark6                     = 0x0E,
    Mark7                     = 0x0F,
    Mark8                     = 0x10,
    Mark9                     = 0x11,
    /// <summary>source range of an increasing repetition</summary>
    A                         = 0x12,
    /// <summary>target range of an increasing repetition: the first repeat of range A</summary>
    B                         = 0x13,
    /// <summary>repetition area of a mirror repetition, marked on deselected needles</summary>
    DeselectedNeedle          = 0x14,
    /// <summary>repetition area of a mirror repetition, marked on selected needles</summary>
    SelectedNeedle            = 0x15,
    /// <summary>the centre of a mirror repetition, copied with both marks</summary>
    SelectedAndDeselectedNeedle = 0x16,
    /// <summary>either mark of a mirror repetition area (as named in a message)</summary>
    DeselectedAndSelectedNeedle = 0x17,
    /// <summary>the marks of a double-bed band motif's repetition (the repetition calculator of Vision/DoubleBed): doublet pair, its square, horizontal and vertical marker</summary>
    BlackN = 0x18,
    WhiteN = 0x19,
    BlackBCN = 0x1A,
    WhiteBCN = 0x1B
  }

  /// <summary>needle parts of the shape are transparent. (Can optionally be shown with an X.)</summary>
  public enum NeedleTransparency : byte
  {
    /// <summary>Do not show the shape transparent</summary>
    Off = 0,
    /// <summary>show the shape transparent: do not show the part of an shape which is attached on needle where it has no cross</summary>
    Fixed = 1,
    /// <summary>show the shape transparent: eliminate the colors of the "unactive" parts of the shape</summary>
    Dynamic = 2,
    /// <summary>the needle is transparent</summary>
    Transparent = 3,
    /// <summary>the needle's column is skipped (counted for the hotspot offset of a pattern element)</summary>
    SkipColumn = 4
  }

  /// <summary>Flags for NeedleData.ProtectionFlags.</summary>
  [Flags]
  public enum NetNeedle : ushort
  {
    /// <summary>no net needle</summary>
    NoNetNeedle = 0x7fff,
    /// <summary>net needle</summary>
    NetNeedle = 0x8000
  }

  /// <summary>Names of the properties for journal</summary>
  public enum NewRegionDataProperties
  {
    /// <summary>Color property</summary>
    Color,
    /// <summary>Content of nedle components combs and clamps in the region</summary>
    CombAndClampDataRw,
    /// <summary>Element for filling the region only for KE-Regions</summary>
    FillingKnittingElement,
    /// <summary>The height property</summary>
    Height,
    /// <summary>The width property</summary>
    Width,
    /// <summary>Technology used for knitting, i.e. structure or bundle yarns</summary>
    KnittingTechnology
  }

  /// <summary>Specifies the side of a needle whose view layer is shown.</summary>
  [Flags]
  public enum PictureSide : byte
  {
    /// <summary>Invalid value</summary>
    Undefined = 0x00,

    /// <summary>Front side</summary>
    FrontSide = 0x01,

    /// <summary>Back side</summary>
    BackSide = 0x02
  }

  /// <summary>
  /// used to distinguish technic entities with and without racking
  /// </summary>
  public enum RackingMode
  {
    /// <summary>Default mode, ignores RackingControlData</summary>
    NoRacking = 0,
    /// <summary>take RackingControlData into account</summary>
    WithRacking = 1,
    /// <summary>pairs to the left: a row fill moves the rear needles right by the rear racking value</summary>
    PairLeft = 2,
    /// <summary>the FFH editor's mode, in which inserted columns take the other bed</summary>
    ffheditor = 3
  }

  /// <summary>Contains all IRegionData property as enum values</summary>
  public enum RegionDataBaseProperties
  {
    /// <summary>
    /// Keep this order in step with KnittingElementRegionDataProperties, since the shared members
    /// map to the same integers.
    /// </summary>
    Id,
    AssociatedStartRowId,
    AssociatedEndRowId,
    Index
  }

  /// <summary>Describes the kind of selection a needle is assigned to.</summary>
  [Flags]
  public enum SelectionKind : byte
  {
    /// <summary>Not selected.</summary>
    None = 0x00,

    /// <summary>Selected by user.</summary>
    Selection = 0x01,

    /// <summary>Contained in the working area.</summary>
    WorkingArea = 0x02,

    /// <summary>Contained in a search result.</summary>
    SearchResult = 0x04,

    /// <summary>Contained in the current search hit.</summary>
    SearchHit = 0x08,

    /// <summary>Part of the last selected object.</summary>
    LastObject = 0x10,

    /// <summary>Selected for editing on the CAN bus (a row's control data selection).</summary>
    CanbusEditing = 0x20,

    /// <summary>The current hit of a test creation search (the primary of the selected cells).</summary>
    Primary = 0x40,

    /// <summary>Control data that a content (lifting pattern) changes.</summary>
    Content = 0x80
  }

  /// <summary>Describes the lines of a module from the cams</summary>
  [Flags]
  public enum ShapeLineInfo : byte
  {
    /// <summary>Undefined, between/out of shape</summary>
    Empty = 0x00,
    /// <summary>on shape frontier</summary>
    Top = 0x01,
    /// <summary>on shape frontier</summary>
    Bottom = 0x02,
    /// <summary>on shape frontier</summary>
    Right = 0x04,
    /// <summary>on shape frontier</summary>
    Left = 0x08,
    /// <summary>marks all corners of the shape</summary>
    Anchor = 0x10
  }

  /// <summary>tells in which resource data a <see cref="ControlDataSintral"/> definition is searched within the state hierarchy.</summary>
  public enum SintralScope
  {
    /// <summary>Looks in to <see cref="IDesignStateData" />, <see cref="IDesignRegionData" /> and <see cref="IExpandedState" /> stuff</summary>
    Design,
    /// <summary>Looks in the <see cref="IExpandedState" /> object for the <see cref="ITechnicStateData" /> object and consider technic stuff</summary>
    Technic,
    /// <summary>First try <see cref="Technic"/> and when doesn't find the <see cref="ControlDataSintral"/> it looks into <see cref="Design"/></summary>
    TechnicOrDesign,
    /// <summary>Looks in the selected design region only (the design state's yarn feed warnings)</summary>
    SelectedRegion
  }

  /// <summary>Source data for a needle of a region. Encoding of SourceRegion-fields in NeedleData.SourceRow (0x000A0000)</summary>
  [Flags]
  public enum SourceRegion : ushort
  {
    /// <summary>
    /// The region field sits in the top three bits (mask 0xE000). Bit 0x2000 selects Right over
    /// Left, and bits 0x4000 and 0x8000 select the region kind. RegionStandardLeft is 0, so a flag
    /// test for it is always true.
    /// </summary>
    RegionStandardLeft  = 0x0000,
    RegionStandardRight = 0x2000,
    Region1x1L1Left  = 0x4000,
    Region1x1L1Right = 0x6000,
    Region2x1Left  = 0x8000,
    Region2x1Right = 0xA000,
    RegionFreeLeft  = 0xc000,
    RegionFreeRight = 0xe000,
    /// <summary>
    /// NoRegions masks the 13 low bits outside the region field. For example, 0xA005 &amp; 0xE000 =
    /// 0xA000 (Region2x1Right), and 0xA005 &amp; 0x1fff = 0x0005.
    /// </summary>
    NoRegions = 0x1fff,
    /// <summary>
    /// AllRegions is the field mask and has the same value as RegionFreeRight, so 0xE000 matches
    /// either name.
    /// </summary>
    AllRegions = 0xe000,
    /// <summary>
    /// The regions a knitting element key names (KeKeyExtension.GetSourceRegion): the four corners
    /// of the Below section and the four edges of the others; values outside the region field.
    /// </summary>
    LowerLeft  = 0x0001,
    UpperLeft  = 0x0002,
    LowerRight = 0x0003,
    UpperRight = 0x0004,
    Left  = 0x0005,
    Right = 0x0006,
    Lower = 0x0007,
    Upper = 0x0008,
    /// <summary>
    /// The body, start and end regions of a knitting element (KnittingElementRegionData shades its
    /// colour per region: Body, Start, End); values outside the region field.
    /// </summary>
    Body  = 0x0009,
    Start = 0x000A,
    End   = 0x000B,
    /// <summary>
    /// The source regions of a fill element that the floating form updater picks by technology and
    /// mirror (none, the whole element, its mirrored and its double form); values outside the
    /// region field.
    /// </summary>
    Undefined = 0x000C,
    Full  = 0x000D,
    FullR = 0x000E,
    FullD = 0x000F
  }

  /// <summary>Describes the direction in which a needle shall be inserted or removed.</summary>
  public enum StateDirection : ushort
  {
    /// <summary>No direction.</summary>
    None,
    /// <summary>Left.</summary>
    Left,
    /// <summary>Right.</summary>
    Right,
    /// <summary>Up.</summary>
    Up,
    /// <summary>Down.</summary>
    Down,
    Rows,
    // The global status's initial insert direction.
    Forward,
    // A range removed or inserted to the left or right with the rest of each row moved along in
    // parallel (the state data's RemoveRange/InsertRange).
    LeftParallel,
    RightParallel
  }

  /// <summary>The kind of the state data object</summary>
  public enum StateKind
  {
    /// <summary>design kind</summary>
    Design,

    /// <summary>technic kind</summary>
    Technic,

    /// <summary>expanded kind</summary>
    Expanded,

    /// <summary>knitting element kind</summary>
    KnittingElement,

    /// <summary>pattern element kind</summary>
    PatternElement
  }

  /// <summary>Codes for StitchLengthSecond column for 2K loopforming</summary>
  [Flags]
  public enum StitchLengthSecondKind : byte
  {
    /// <summary>no special 2nd stich cam actions</summary>
    Empty  = 0x00,
    /// <summary>Stitch cams: 2nd stitch cam valid on this cel</summary>
    Valid  = 0x01,
    /// <summary>Stitch cams: Key for "Delete_last_stitch" on 2nd</summary>
    Delete = 0x02,
    /// <summary>Stitch cams: hold-off on 2nd (the state's paste copies the second stitch length control data with it)</summary>
    HoldOff = 0x04
  }

  /// <summary>Names of the property Symbol Data</summary>
  public enum SymbolAuxDefaults : short
  {
    /// <summary>Symbol used for the default image if not defined otherwise</summary>
    DefaultSymbol = 1198,

    /// <summary>Symbol used to query missing symbols to develop</summary>
    MissingSymbolsToDevelop = 1199
  }

  /// <summary>Ranges of auxiliary symbols</summary>
  public enum SymbolAuxRanges : short
  {
    /// <summary>
    /// All First/Last pairs are inclusive bounds. 000 is decimal zero, because C# has no octal
    /// literals.
    /// </summary>
    FirstNeedleActionSymbol       = 000,
    LastNeedleActionSymbol        = 999,

    /// <summary>
    /// SymbolAuxDefaults 1198 and 1199 fall inside this vector range.
    /// </summary>
    FirstAuxSymbolVector          = 1000,
                                  
    LastAuxSymbolVector           = 1499,
    FirstAuxSymbolFont            = 1500,
    /// <summary>
    /// This font range holds 1755 - 1500 + 1 = 256 ids; the special font range 2000 to 2255 holds
    /// the same count.
    /// </summary>
    LastAuxSymbolFont             = 1755,
    FirstAuxSymbolAutomatic       = 1800,
    LastAuxSymbolAutomatic        = 1999,

    FirstSpecialSymbolFont        = 2000,
    LastSpecialSymbolFont         = 2255,
    FirstSpecialSymbolVector      = 2300,
    LastSpecialSymbolVector       = 2799,
    /// <summary>
    /// The repetition width numbers (2601 to 2699) and excess width numbers (2701 to 2799) lie
    /// inside the special vector range 2300 to 2799. A check against the special vector range alone
    /// therefore also accepts these ids.
    /// </summary>
    FirstRepetitionWidthNumber    = 2601,
    LastRepetitionWidthNumber     = 2699,
    FirstExcessWidthNumber        = 2701,
    /// <summary>
    /// This bound equals LastSpecialSymbolVector, so both ranges end on the same id.
    /// </summary>
    LastExcessWidthNumber         = 2799,

    FirstSpecialSymbolNumbers     = 3000,
    LastSpecialSymbolNumbers      = 3999,
                                  
    FirstShapeSymbolVector        = 4000,
                                  
    LastShapeSymbolVector         = 4099,
                                  
    FirstOverlaySymbolVector      = 4100,
                                  
    LastOverlaySymbolVector       = 4199,
                                  
    FirstReferenceNumberL0        = 5000,
                                  
    LastReferenceNumberL0         = 5999,
                                  
    FirstReferenceNumberL1        = 6000,
                                  
    LastReferenceNumberL1         = 6999,

    FirstAdditionalNumber         = 7000,
    LastAdditionalNumber          = 7999,

    FirstAdditionalNumberL0       = 9000,
    LastAdditionalNumberL0        = 9999,
    FirstAdditionalNumberL1       = 10000,
    LastAdditionalNumberL1        = 10999,
    
    /// <summary>
    /// 20999 stays below short.MaxValue, 32767, which is the upper limit for any range added to
    /// this short-based enum.
    /// </summary>
    FirstViewRackingSymbol        = 20000,
    LastViewRackingSymbol         = 20999
  }
}
