namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   Connfiguration properties of one Knitplan.
  /// </summary>
  public enum ConfigurationProperties {
    /// <summary>
    ///   Value of Ydf for Offset, number of uncombed needles from RECO for Storage >8391.
    /// </summary>
    YDF,
    /// <summary>
    ///   StitchLength in mm instead of Caliber index default value is true.
    /// </summary>
    StitchLengthInMM,
    /// <summary>
    ///   S0Y will be ouput on Mc start.
    /// </summary>
    S0YOnMcStart,
    /// <summary>
    ///   S0Y will be ouput on Mc stop.
    /// </summary>
    S0YBeforeMcStop,
    /// <summary>
    ///   If we have a S0Y output then we setup second message that is output on Sintral only.
    /// </summary>
    MessageTextMcStop,
    /// <summary>
    ///   Further commands for the MCs from the editor.
    /// </summary>
    FurtherCommands,
    /// <summary>
    ///   Setup settings will be written to Sintral (MC > 8391) or into the McComments (MC < 8391)
    /// </summary>
    WriteSetupToSintral,
    /// <summary>
    ///   T0/T1 will be combined if possible
    /// </summary>
    GroupTransferRows,
    /// <summary>
    ///   After the first transfer row all needles at same side will be transfered together.
    /// </summary>
    MinimizeSintralByFunction,
    /// <summary>
    ///   Cycle switch on Sintral if we have transfers left on the first part.
    /// </summary>
    CycleSwitchInSintralSetup1,
    /// <summary>
    ///   Cycle switch on Sintral 1 when we have two parts, default is already changed in the database (old system OnStart or None).
    /// </summary>
    CycleSwitchInSintralSetup2,
    /// <summary>
    ///   ms K : knitting slack.
    /// </summary>
    ValueMsecK,
    /// <summary>
    ///   if we ouput and MSK we can set just for the first n transfers this value.
    /// </summary>
    MsecKRows,
    /// <summary>
    ///   Comment for MSK for better reading.
    /// </summary>
    CommentMsecK,
    /// <summary>
    ///   ms I : waits after cast on, in the transfer of the second part.
    /// </summary>
    ValueMsecI,
    /// <summary>
    ///   Comment for MSI for better reading.
    /// </summary>
    CommentMsecI,
    /// <summary>
    ///   ms C : waits if ydd yf during a stroke.
    /// </summary>
    ValueMsecC,
    /// <summary>
    ///   Comment for MSC for better reading.
    /// </summary>
    CommentMsecC,

    /// <summary>
    /// Selects whether the carriage speed is adjusted via the NPJ values, pairing with
    /// IConfigurationData.UseCarriageSpeedNpj. Members here have no explicit values, so each one's
    /// number is its position. Inserting or removing a member renumbers every later member.
    /// </summary>
    UseCarriageSpeedNpj,
    /// <summary>
    ///   ms P : waits if ydd yf during a stroke.
    /// </summary>
    ValueMsecNpj,
    /// <summary>
    ///   Comment for MSP for better reading.
    /// </summary>
    CommentMsecNpj,
    /// <summary>
    ///   NPK will be output.
    /// </summary>
    ValueNpk,
    /// <summary>
    ///   Comment for NPK for better reading.
    /// </summary>
    CommentNpk,
    /// <summary>
    ///   NPSK will be output.
    /// </summary>
    ValueNpsk,
    /// <summary>
    ///   Comment for NPSK for better reading.
    /// </summary>
    CommentNpsk,
    /// <summary>
    ///   Napping speed (NPR) for LOT systems.
    /// </summary>
    ValueNprRearToRight,
    /// <summary>
    ///   Napping speed (NPR) for LOT systems.
    /// </summary>
    ValueNprRearToLeft,
    /// <summary>
    ///   Napping speed (NPR) for LOT systems.
    /// </summary>
    ValueNprFrontToRight,
    /// <summary>
    ///   Napping speed (NPR) for LOT systems.
    /// </summary>
    ValueNprFrontToLeft,
    /// <summary>
    ///   Comment for NPR for better reading.
    /// </summary>
    CommentNpr,
    /// <summary>
    ///   Value of WmP - Delay knitting time in smgs.
    /// </summary>
    ValueWmP,
    /// <summary>
    ///   Comment for WmP for better reading.
    /// </summary>
    CommentWmP,
    /// <summary>
    ///   Value of WmKP - Delay knitting time in smgs.
    /// </summary>
    ValueWmKP,
    /// <summary>
    ///   Comment for WmKP for better reading.
    /// </summary>
    CommentWmKP,
    /// <summary>
    ///   Sintral function before start key for each MC.
    /// </summary>
    SintralFunctionBeforeStartKey,
    /// <summary>
    ///   Sintral function comb thread (one part program) for each MC.
    /// </summary>
    SintralFunctionCombTheadKey,
    /// <summary>
    ///   Sintral function comb thread (two part program) for each MC.
    /// </summary>
    SintralFunctionCombThead2PieceKey,
    /// <summary>
    ///   Sintral function transfer for each MC.
    /// </summary>
    SintralFunctionTransferKey,
    /// <summary>
    ///   Systeme-actuator starting position (0 = left; 1 =  right; 2 = center; 3 = at knitting row).
    /// </summary>
    Sen1StartPosition,
    /// <summary>
    ///   Launch point (needle) for programs of row-related systems-actuators (quote x_min, x_max and symmetrically about center).
    /// </summary>
    Sen1StartAtNeedleIndex,
    /// <summary>
    ///   Used systems actuators (0-2).
    /// </summary>
    SensUsed,
    /// <summary>
    ///   Distance for analog systems control: Longest (x_max) side of pattern Slit between actuators (mm).
    /// </summary>
    SenDistance,
    /// <summary>
    ///   Let Knitting element will be knitted after start to fix the Co.
    /// </summary>
    KnitYgHomeKe,
    /// <summary>
    ///   This element will be knitted before cast off to minimize the open neck.
    /// </summary>
    YgForOpenNeckKe,
    /// <summary>
    ///   if set the protection row will be knitted on start.
    /// </summary>
    ProtectionRowsUsed,
    /// <summary>
    ///   this element will be knitted on start of a comb thread modul.
    /// </summary>
    ProtectionRowWithCombKe,
    /// <summary>
    ///   this element will be knitted on start.
    /// </summary>
    ProtectionRowWithoutCombKe,
    /// <summary>
    ///   Use a extra colour for the protection row if not we taking the last colour for knitting.
    /// </summary>
    UseProtectionRowKeColor,
    /// <summary>
    ///   Colour for the protection row.
    /// </summary>
    ProtectionRowColorKey,
    /// <summary>
    ///   Ke knitted on the side.
    /// </summary>
    ProtectionRowKnotKe,
    /// <summary>
    ///   Table Number 1 for page auxiliary counter programming SINTRAL P 1.
    /// </summary>
    SizeTableSwitch,
    /// <summary>
    ///   Turn size correction on/off.
    /// </summary>
    SizeCorrection,
    /// <summary>
    ///   Position of switch in the pattern area left.
    /// </summary>
    SizeCorrectionSwitchLeft,
    /// <summary>
    ///   Position of switch in the pattern area right.
    /// </summary>
    SizeCorrectionSwitchRight,
    /// <summary>
    ///   First part auxiliary counter for Ax1.
    /// </summary>
    Part1AuxCounter1,
    /// <summary>
    ///   First part auxiliary counter for Ax2.
    /// </summary>
    Part1AuxCounter2,
    /// <summary>
    ///   First part auxiliary counter Ax3.
    /// </summary>
    Part1AuxCounter3,
    /// <summary>
    ///   Second part auxiliary counter Ax1.
    /// </summary>
    Part2AuxCounter1,
    /// <summary>
    ///   Second part auxiliary counter Ax2.
    /// </summary>
    Part2AuxCounter2,
    /// <summary>
    ///   Second part auxiliary counter Ax3.
    /// </summary>
    Part2AuxCounter3,
    /// <summary>
    ///   Maximale transfer distance der BM zur RM.
    /// </summary>
    TransferSequenceSettingsMaxDistance,
    /// <summary>
    ///   Übergabe einer Nadel von der BM und von der RM in diese Richtung.
    /// </summary>
    TransferSequenceSettingsFromRacking,
    /// <summary>
    ///   new transfer sequence instruction for overwidths.
    /// </summary>
    TransferDirectionInstruction,
    /// <summary>
    ///   new - behaviour of narrow at seam or at a free end of the knitting between different should result from the same fabric piece.
    /// </summary>
    NarrowBehaviourInstruction,
    /// <summary>
    ///   Knitting element used for multi gauge coarse to fine.
    /// </summary>
    MultiGaugeCoarseToFineKe,
    /// <summary>
    ///   Knitting element used for multi gauge fine to coarse.
    /// </summary>
    MultiGaugeFineToCoarseKe,
    /// <summary>
    ///   Turn adjusting fabric on/off.
    /// </summary>
    AdjustingFabric,
    /// <summary>
    ///   Knitting element for adjusting fabric before fabric pieces are put on hold.
    /// </summary>
    AdjustingFabricKe,
    /// <summary>
    ///   Knot from fabric piece knitted in.
    /// </summary>
    KnotForKnitIn,
    /// <summary>
    ///   Knitting element from binding off a fabric piece with knot knitted in.
    /// </summary>
    IntarsiaKnitInBindingKe,
    /// <summary>
    ///   Knitting element from feeding in a additional fabric piece with knot knitted in.
    /// </summary>
    IntarsiaKnitInFeedingKe,
    /// <summary>
    ///   Knot from fabric piece knitted out.
    /// </summary>
    KnotForKnitOut,
    /// <summary>
    ///   Knitting element from cast off a fabric piece with knot knitted out.
    /// </summary>
    IntarsiaKnitOutBindingKe,
    /// <summary>
    ///   Knitting element from feeding out a fabric piece with knot knitted out.
    /// </summary>
    IntarsiaKnitOutFeedingKe,
    /// <summary>
    ///   reduced comb hooks.
    /// </summary>
    ReducedCombHooks,
    /// <summary>
    ///   clamping value.
    /// </summary>
    ClampingAtCastOff,
    /// <summary>
    ///   switch off clamp after knitting part 1 in intarsia.
    /// </summary>
    ClampingDisableAfterKnitIn,
    /// <summary>
    ///   level for Combthread on M1 and in the WMP.
    /// </summary>
    UsedCombThreadType,
    /// <summary>
    ///   knitting element to combthread one part program (ConbType = one part).
    /// </summary>
    CombThreadOnePartKe,
    /// <summary>
    ///   knitting element part1 to combthread two part knitting.
    /// </summary>
    CombThreadTwoPartsKe,

    /// <summary>
    /// Comb thread knitting element used with the Sintral function, kept next to the one-part and
    /// two-part comb thread elements. No IConfigurationData property carries this exact name.
    /// </summary>
    CombThreadSinFunctionKe,
    /// <summary>
    ///   Activates knit-in section on start.
    /// </summary>
    KnitInBeforeStart,
    /// <summary>
    ///   Knitting element used by knit In before Start.
    /// </summary>
    KnitInOnePartKe,
    /// <summary>
    ///   Knitting element before cast on (part 1).
    /// </summary>
    KnitInTwoPartsKe,
    /// <summary>
    ///   Knitting element between the different parts by cast on and cast off (part 2).
    /// </summary>
    KnitInBetweenPartsKe,
    /// <summary>
    ///   Activates intarsion in the overwidths for np =5, size =2.
    /// </summary>
    KnitInOverwidth,
    /// <summary>
    ///   Activates intarsion up to center of the needle bed for np =5, size =2.
    /// </summary>
    KnitInUpToCenter,
    /// <summary>
    ///   Knitting element until intarsion up to center or overwidth during knitting.
    /// </summary>
    KnitInNeedles,
    /// <summary>
    ///   Knitting element until intarsion up to center or overwidth after casting off.
    /// </summary>
    KnitInInch,
    /// <summary>
    ///   Comb and clamp data.
    /// </summary>
    CombAndClampData,
    /// <summary>
    ///   M2.
    /// </summary>
    SintralPrintKeyRs17,

    /// <summary>
    /// Maps to UseCombFromSintralPrint. When true, the comb is combined with comb and clamp;
    /// otherwise the knit-in-before-start section is used.
    /// </summary>
    CombBySintralPrint,

    /// <summary>
    /// Property keys from here on have no summary. Each one maps to the IConfigurationData property
    /// of the same or a close name, even where the prefixes (Do, Can, Is, Use) differ.
    /// </summary>
    UseComb,
    /// <summary>
    /// Maps to SeparatePatternAreasInstruction, whose values are Standard (0) and Intarsia (1).
    /// </summary>
    SeparatePatternAreasInstruction,
    /// <summary>
    /// Maps to CanHaveDifferentStichLengthOnRow; the misspelling "Stich" is shared with the
    /// property.
    /// </summary>
    DifferentStichLengthOnRows,
    /// <summary>
    /// Maps to CanHaveDifferentStichLengthShapeEdge.
    /// </summary>
    DifferentStichLengthShapeEdge,

    /// <summary>
    /// NPJ values P and N, stored as ushort in ValueNpjP and ValueNpjN.
    /// </summary>
    ValueNpjP,
    ValueNpjN,
    /// <summary>
    /// Maps to IsSwitchOffFabriceSensorOnW0; the key is spelled "SwitchOf" while the property is
    /// spelled "SwitchOff".
    /// </summary>
    SwitchOfFabriceSensorOnW0,
    /// <summary>
    /// Maps to TakeDownInEmptyRows, with the values TakeW0 (0), TakeFromPreviousStroke (1) and
    /// TakeFromFollowingStroke (2).
    /// </summary>
    TakeDownInEmptyRows,

    /// <summary>
    /// Maps to YcCombineInstruction, typed with the YcCombine enum from IControlDataEnums.
    /// </summary>
    YcCombineInstruction,
    /// <summary>
    /// Maps to AdditionalDistanceForYcCorrection, the distance added beyond the previous position.
    /// </summary>
    AdditionalDistanceForYcCorrection,

    /// <summary>
    /// Maps to KnittingInRackingCollect, with the values Off (0), ToFront (1) and ToRear (2).
    /// </summary>
    KnittingInRackingCollect,
    /// <summary>
    /// Maps to CanShiftNeedleActionWhileKnitInRacking.
    /// </summary>
    KnittingInRackingShiftNeedleAction,
    /// <summary>
    /// Maps to UseKnittingInRacking.
    /// </summary>
    KnittingInRacking,

    /// <summary>
    /// Yarn length control keys come in pairs of a value and its description (the D suffix). This
    /// pair maps to YarnLengthControlWorkingMode and YarnLengthControlWorkingModeDescription.
    /// </summary>
    YlcWm,
    YlcWmD,

    /// <summary>
    /// Maps to YarnLengthControlCorrectionAllWheels and its description.
    /// </summary>
    YlcCw,
    YlcCwD,

    /// <summary>
    /// Maps to YarnLengthControlMaxDeviationPerRow and its description.
    /// </summary>
    YlcMdr,
    YlcMdrD,

    /// <summary>
    /// Maps to YarnLengthControlCorrectionOriginal and its description.
    /// </summary>
    YlcCo,
    YlcCoD,

    /// <summary>
    /// This group has three keys, because the minimal distance has two values, without and with
    /// changed needles (N), sharing one description.
    /// </summary>
    YlcMdo,
    YlcMdoN,
    YlcMdoD,

    /// <summary>
    /// Maps to DoEqualizeRackingOnStroke.
    /// </summary>
    EqualizeRackingOnStroke,
    /// <summary>
    /// Maps to UseMiddleRacking.
    /// </summary>
    UseMiddleRacking,
    /// <summary>
    /// Maps to DoEqualizeRackingOnStrokeInSingleBedKnitting.
    /// </summary>
    EqualizeRackingOnStrokeInSingleBedKnitting,

    /// <summary>
    /// Maps to DoOptimizeStrokeOnTechRun and DoOptimizeStrokeOnSecondTechRun.
    /// </summary>
    OptimizeStrokeOnTechRun,
    OptimizeStrokeOnSecondTechRun,

    /// <summary>
    /// Maps to DoOptimizeYd. The three distances after it belong to the same YD optimization.
    /// </summary>
    YdOptimized,
    YdDistanceFirstYc,
    YdDistanceYcStaggering,
    YdOptPositions,

    /// <summary>
    /// Maps to DoDalranixIkatPlating. The needle count is documented to be set to 0 when unused.
    /// </summary>
    DoDalranixIkatPlating,
    IkatNeedleCountForSystemSplit,

    /// <summary>
    /// Maps to FloatBindingDistance, a byte, so it ranges from 0 to 255.
    /// </summary>
    FloatBindingDistance,
    /// <summary>
    /// Maps to CanPickUpOneNeedle.
    /// </summary>
    AllowOneNeedlePickUp,

    /// <summary>
    /// Knitting elements for intarsia knit in and knit out.
    /// </summary>
    JacquardIntarsiaStartKe,
    JacquardIntarsiaEndKe,

    /// <summary>
    /// Knitting elements for the start and the end of a jacquard block.
    /// </summary>
    JacquardBlockStartKe,
    JacquardBlockEndKe,
    /// <summary>
    ///   The machine's gauge, which the template manager tells the regions of after it set the stitch
    ///   width.
    /// </summary>
    Gauge,
    /// <summary>
    ///   The settings of the configuration interface that the configuration adapter stores under no
    ///   other key: a Ygnf configuration and its shawl setting, the single to double bed adjustment,
    ///   the clamp configuration switch and the stitch width.
    /// </summary>
    IsYgnfConfiguration,
    ShawlRight,
    AdjustSingleToDouble,
    UseClampConfiguration,
    StitchWidth,
    AutoPatternDisabled,
    AutoPatternEnabled,
    TubularEnabled,
    NeedleCylinderRowsUsed,
  }
}
