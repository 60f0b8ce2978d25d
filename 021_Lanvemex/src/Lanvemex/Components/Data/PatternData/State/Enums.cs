using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.State
{
    // The values are bit flags, so both insertion kinds can be set together; 0x3 means inserted
    // and additionally inserted by jac.
    [System.FlagsAttribute]
    #region public enum TechnicInsertionFlags : byte
    public enum TechnicInsertionFlags : byte
    {
        Undefined = 0,
        /// <summary>
        /// Technic will be inserted
        /// </summary>
        TechnicInserted = 0x1,
        /// <summary>
        /// Additional technic will be inserted due to jac
        /// </summary>
        AdditionalInsertedByJac = 0x2,
    }
    #endregion

    #region public enum TransferSymbolId : short
    /// <summary>
    /// The numbers are fixed identifiers and are not contiguous, so new members must not reuse a
    /// gap without checking every place that stores these ids.
    /// </summary>
    public enum TransferSymbolId : short
    {
        NotDeliver = 13,
        DeliverNot = 14,
        DeliverAdditionalCrossNot = 19,
        NotDeliverAdditionalCross = 20,
        ReceiveAdditionalCrossNot = 21,
        NotReceiveAdditionalCross = 22,
        DeliverAutoNot = 31,
        DeliverAutoAdditionalCrossNot = 32,
        ReceiveAutoAdditionalCrossNot = 33,
        NotDeliverAuto = 46,
        NotDeliverAutoAdditionalCross = 47,
        NotReceiveAutoAdditionalCross = 48,
    }
    #endregion

    #region public enum YarnCarrierDataStatusQuo : int
    /// <summary>
    /// The values are ordered from least to most certain, so comparisons such as "at least
    /// CalculatedButPossiblyIncorrect" depend on this order.
    /// </summary>
    public enum YarnCarrierDataStatusQuo
    {
        NotCalculated = 0,
        CalculatedButPossiblyIncorrect = 1,
        Calculated = 2,
    }
    #endregion
}

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Pattern details, for example settings for leaving loops open or closed and what needles should be used for knitting.
    /// </summary>
    #region public enum FirstKnittingDirection : byte
    public enum FirstKnittingDirection : byte
    {
        /// <summary>
        /// Zero is the default of the byte, so an unset direction reads as Automatic.
        /// </summary>
        Automatic = 0,
        ToLeft = 1,
        ToRight = 2,
    }
    #endregion

    /// <summary>
    /// Pattern details, for example settings for leaving loops open or closed and what needles should be used for knitting.
    /// </summary>
    #region public enum DirectionBinding : byte
    public enum DirectionBinding : byte
    {
        KnitIn = 0,
        KnitOut = 1,
    }
    #endregion

    /// <summary>
    /// how the clamps are inserted (automatically or explicitly specified)
    /// </summary>
    ///
    /// <remarks>
    /// used on ClampTechnic, but also with RibDepth !!!
    /// </remarks>
    #region public enum Clamp : byte
    public enum Clamp : byte
    {
        /// <summary>
        /// let the code calculate whether a clamp is inserted based on the ribbing depth, the row types
        /// (design/technic) and the settings in SW 466
        /// </summary>
        Automatic = 0,
        /// <summary>
        /// always insert a clamp at this position (signalling row)
        /// </summary>
        Clamp = 1,
        /// <summary>
        /// self defined: clamp after a row defined in option 193
        /// </summary>
        [System.Obsolete("Use ClampAfterDesignRows")]
        ClampAfterRows = 2,
        /// <summary>
        /// never insert a clamp
        /// </summary>
        NotClamp = 3,
        /// <summary>
        /// only insert a clamp when a rib is specified at the end AND 193 is on
        /// </summary>
        ClampEndPattern = 4,
        /// <summary>
        /// only insert a clamp when the rowheight cycle is ended, AND there is technic ribbing
        /// (support classic 992) AND 193 is on
        /// </summary>
        ClampOnStartEnd = 5,
        /// <summary>
        /// self defined: clamp after a row defined in option 193
        /// </summary>
        ClampAfterDesignRows = 6,
        /// <summary>
        /// Close the mesh at the indicated locations with the clamp row.
        /// If clamps are immediately before the end or last row of the figure,
        /// the clamp must be omitted.
        /// </summary>
        ClampAfterTechnicRows = 7,
    }
    #endregion

    #region public enum ClampOpen : byte
    /// <summary>
    /// how the clamps are inserted (automatically or explicitly specified)
    /// </summary>
    ///
    /// <remarks>
    /// used on EndDataOpen (ClampStartOpen, ClampEndOpen) and on RibDepth
    /// </remarks>
    public enum ClampOpen : byte
    {
        /// <summary>
        /// let the code calculate whether a clamp is inserted based on the ribbing depth, the row types
        /// (design/technic) and the settings in SW 466
        /// </summary>
        Automatic = 0,
        /// <summary>
        /// always close when knitting unwanted loops
        /// </summary>
        ClampOpenAfterRows = 1,
    }
    #endregion

    #region public enum CombineYc : byte
    /// <summary>
    /// Elements of the pattern can be combined. For example different inputs for fabric type and carrier designation are combined into one color.
    /// </summary>
    public enum CombineYc : byte
    {
        /// <summary>
        /// Zero is the default, so an unset value means the carriers are combined.
        /// </summary>
        CombineYc = 0,
        NotCombineYc = 1,
        Before = 2,
        Afterwards = 3
    }
    #endregion

    /// <summary>
    /// Pattern details, for example settings for leaving loops open or closed and what needles should be used for knitting.
    /// </summary>
    #region public enum BorderPos : byte
    public enum BorderPos : byte
    {
        Automatic = 0,
        NoAction = 1,
        SenPos = 2,
        WPos = 3,
    }
    #endregion

    /// <summary>
    /// Pattern details, for example settings for leaving loops open or closed and what needles should be used for knitting.
    /// </summary>
    #region public enum BindingType : byte
    public enum BindingType : byte
    {
        Automatic = 0,
        On = 1,
        Off = 2,
    }
    #endregion

    /// <summary>
    /// Every key except Empty ends in 0xFF: each is 256 above the previous, e.g. 255, 511, 767, so
    /// the next free key after LastAvailableColor is 22271.
    /// </summary>
    public enum ColorKeyDefinitions : ushort
    {
        Empty = 0,
        SymbolViewBackgroundColor = 255,
        SymbolViewDefaultYarnColor = 511,
        SymbolViewDefaultVectorColor = 767,
        SymbolViewCdDefaultColor = 1023,
        NeedleAllocationStep1 = 1279,
        NeedleAllocationStep2 = 1535,
        NeedleAllocationStep3 = 1791,
        /// <summary>
        /// The fixed black entry keeps its own key so that it stays black whatever the editor
        /// colors are set to.
        /// </summary>
        FixedBlack = 2047,
        BaseRasterGridColor = 2303,
        InsideRasterGridColor = 2559,
        MainRasterGridColor = 2815,
        /// <remarks>if this value is 0 nothing will be seen because black color is the standard color in the editor..</remarks>
        SymbolViewCdEchoSelectionColor = 3071,
        SymbolViewCdEchoSelectionColorRowNumber = 3327,
        SymbolViewSelection = 3583,
        /// <remarks>
        ///  Color to mark the diagram cursor
        /// </remarks>
        SymbolViewCdEmptyValue = 3839,
        SymbolViewCdGrid = 4095,
        /// <remarks>
        ///  Tooltip  color - must be black because tooltips are not colored we can always add colors with the
        ///  CB_TOOLTIP sw.
        /// </remarks>
        SymbolViewTooltip = 4351,
        SymbolViewSelectionAlternating = 4607,
        SymbolViewCdCursorEchoColor = 4863,
        SymbolViewMaskPosition = 5119,
        SymbolViewRangeMarkStart = 5375,
        SymbolViewRangeMarkRepeat1 = 5631,
        SymbolViewRangeMarkRepeat2 = 5887,
        SymbolViewRangeMarkEnd = 6143,
        OccupancyGroup1 = 6399,
        OccupancyGroup2 = 6655,
        TransferSymbolHighlightColor = 6911,
        ChangeNeedleActionColorStart = 7167,
        ChangeNeedleActionColorEnd = 7423,
        SymbolViewSelectionSearchResult = 7679,
        SymbolViewSelectionSearchResultAlternating = 7935,
        SymbolViewSelectionSearchHit = 8191,
        SymbolViewSelectionSearchHitAlternating = 8447,
        /// <summary>
        /// This alias must be moved whenever a key is appended after
        /// None.
        /// </summary>
        LastAvailableColor = None,
        /// <summary>
        /// These two keys sit apart at the top of the ushort range (0xFEFF and 0xFFFF), outside the
        /// run that ends at LastAvailableColor.
        /// </summary>
        SymbolViewBackgroundColorForStitchlengthOrKe = 65279,
        SymbolViewDefaultYarnColorForStitchlengthOrKe = 65535,
        // The occupancy and symbol colours the knit vector cache reads from the colour table (the
        // fore colour, the transfer colour, the back and corner colour, the undefined default), set
        // apart at the top of the range beside the two above.
        ColorKeyAcTable0 = 65023,
        ColorKeyAcTable1 = 64767,
        ColorKeyAcTable2 = 64511,
        AcUndefDefaultColor = 64255,
        // The keys the colour table files its flat colour presets under (its InitializeFlatColors),
        // each 256 above the previous from 8703 on.
        k6Color1Base = 8703,
        k6Color2Base = 8959,
        k6Base1Line1 = 9215,
        k6Base2Line1 = 9471,
        k6Base1Line2 = 9727,
        k6Base2Line2 = 9983,
        k6Line11Line1 = 10239,
        k6Line12Line1 = 10495,
        k6Line21Line2 = 10751,
        k6Line22Line2 = 11007,
        k6Line31Line3 = 11263,
        k6Line32Line3 = 11519,
        k6Line41Line4 = 11775,
        k6Line42Line4 = 12031,
        k6Line31Base1 = 12287,
        k6Line31Base2 = 12543,
        k6Line32Base2 = 12799,
        k6Line41Base2 = 13055,
        k6Line42Base2 = 13311,
        k6Line41Base1 = 13567,
        k6Base2Base1 = 13823,
        k6Base1Base2 = 14079,
        k6Board1Board2 = 14335,
        k6Board2Board1 = 14591,
        k6Board1Line1 = 14847,
        k6Board1Line2 = 15103,
        k6Board2Line1 = 15359,
        k6Board2Line2 = 15615,
        k6Line41White = 15871,
        k6Line42White1 = 16127,
        k6Line31White2 = 16383,
        k6Line32White1 = 16639,
        k6Line11White3 = 16895,
        k6Line12White3 = 17151,
        k6Line21White4 = 17407,
        k6Line22White4 = 17663,
        k6Background1Color1 = 17919,
        k6Background2Color2 = 18175,
        k6Background1Base1 = 18431,
        k6Background2Base2 = 18687,
        k6Background1Line1 = 18943,
        k6Background2Line2 = 19199,
        k6Background10 = 19455,
        k6Background9 = 19711,
        k6Background12 = 19967,
        k6Background11 = 20223,
        k6Background14 = 20479,
        k6Background13 = 20735,
        k6Background16 = 20991,
        k6Background15 = 21247,
        k6Background18 = 21503,
        k6Background17 = 21759,
        /// <summary>
        /// The colour a cell without a colour key is drawn in (the state's thumbnail), the next key.
        /// </summary>
        None = 22015,
        /// <summary>
        /// The colour key of a needle that is left out of a line's usage (the vision service's; the next key).
        /// </summary>
        INeedle = 22271,
        /// <summary>The centre line of a gore (A's shape rasterizer, RasterizeShapeElement.CutEdgeAndFill's gore fill): the next free key.</summary>
        CenterLine = 22527,
        /// <summary>The centre line's offset colour beside it (the gore fill's second colour): the key after.</summary>
        CenterLineOffset = 22783,
        /// <summary>The system purl colour of an action shape's raised needles (the shape rasterizer's Unfold): the key after.</summary>
        SystemPurlBackRelated = 23039,
    }

    /// <summary>
    /// The yarn color ranges are inclusive: 64 yarn colors (1 to 64), 64 carrier colors (65 to
    /// 128), 40 magazine colors (129 to 168) and 16 technic colors (201 to 216); 169 to 200 lie in
    /// no range.
    /// </summary>
    public static class ColorRanges
    {
        /// <summary>
        /// enum to map YarnColorRanges
        /// </summary>
        public enum YarnColorRanges : ushort
        {
            /// <summary>
            /// Value only for convenience....
            /// </summary>
            Undefined = 0,

            /// <summary>
            /// first descriped colour (black by default)
            /// </summary>
            FirstYarnColor = 1,

            /// <summary>
            /// last colour in yarn
            /// </summary>
            LastYarnColor = 64,

            /// <summary>
            /// first yarn carrier
            /// </summary>
            FirstYarnCarrierColor = 65,

            /// <summary>
            /// last yarn carrier number in colour list
            /// </summary>
            LastYarnCarrierColor = 128,

            /// <summary>
            /// first magazine number in colour list
            /// </summary>
            FirstMagazinColor = 129,

            /// <summary>
            /// last magazine number in colour list
            /// </summary>
            LastMagazinColor = 168,

            /// <summary>
            /// first index of technic colours
            /// </summary>
            FirstTechnicColor = 201,

            /// <summary>
            /// color for rib thread, JAC independent ribs
            /// </summary>
            TechnicColorRibThread1 = 201,

            /// <summary>
            /// color for rib thread, JAC dependent ribs
            /// </summary>
            TechnicColorRibThread2 = 202,

            /// <summary>
            /// color for rib thread, used during jacquard creation only
            /// </summary>
            TechnicColorRibThread3 = 203,

            /// <summary>
            /// color for rib thread, used during jacquard creation only
            /// </summary>
            TechnicColorRibThread4 = 204,

            /// <summary>
            /// color for secure thread, used during jacquard creation only
            /// </summary>
            TechnicColorProtectionThread1 = 205,

            /// <summary>
            /// color for secure thread, used during jacquard creation only
            /// </summary>
            TechnicColorProtectionThread2 = 206,

            /// <summary>
            /// color for draw thread, jacquard independent one yarn insertions for a draw
            /// </summary>
            TechnicColorDrawThread1 = 207,

            /// <summary>
            /// color for draw thread, used for the combthread yarn
            /// </summary>
            TechnicColorCombThread1 = 208,

            /// <summary>
            /// color for draw thread, used for the elastic yarn
            /// </summary>
            TechnicColorElasticThread1 = 209,

            /// <summary>
            /// color for draw thread, jacquard dependent
            /// </summary>
            TechnicColorDrawThread2 = 210,

            /// <summary>
            /// color for draw thread, used for the combthread yarn
            /// </summary>
            TechnicColorCombThread2 = 211,

            /// <summary>
            /// color for draw thread, used for the elastic yarn
            /// </summary>
            TechnicColorElasticThread2 = 212,

            /// <summary>
            /// color for additional insertions
            /// </summary>
            TechnicColorRibThread5 = 213,
            /// <summary>
            /// color for additional insertions
            /// </summary>
            TechnicColorRibThread6 = 214,
            /// <summary>
            /// color for additional insertions
            /// </summary>
            TechnicColorRibThread7 = 215,
            /// <summary>
            /// color for additional insertions
            /// </summary>
            TechnicColorRibThread8 = 216,

            /// <summary>
            /// last index of technic colours
            /// </summary>
            LastTechnicColor = 216,

            /// <summary>
            /// colors for switching plating yarn
            /// </summary>
            FirstPlatingColor = 217,
            /// <summary>
            /// 20 plating colors, 217 to 236 inclusive.
            /// </summary>
            LastPlatingColor = 236,

            /// <summary>
            /// color for plating related symbols in multisystem jacquard
            /// </summary>
            FirstMultiSystemColor = 237,
            /// <summary>
            /// 18 multisystem colors, 237 to 254 inclusive; 255 lies in no range.
            /// </summary>
            LastMultiSystemColor = 254,
        }

        /// <summary>
        /// llist with special usage of  colour ranges for technic
        /// </summary>
        public enum TechnicColors : ushort
        {
            /// <summary>
            /// Each member takes its value from YarnColorRanges, so both enums stay equal and a
            /// ushort cast converts between them.
            /// </summary>
            TechnicColorRibThread1 = YarnColorRanges.TechnicColorRibThread1,

            /// <summary>
            /// color for rib thread, JAC dependent ribs
            /// </summary>
            TechnicColorRibThread2 = YarnColorRanges.TechnicColorRibThread2,

            /// <summary>
            /// color for rib thread, used during jacquard creation only
            /// </summary>
            TechnicColorRibThread3 = YarnColorRanges.TechnicColorRibThread3,

            /// <summary>
            /// color for rib thread, used during jacquard creation only
            /// </summary>
            TechnicColorRibThread4 = YarnColorRanges.TechnicColorRibThread4,

            /// <summary>
            /// color for secure thread, used during jacquard creation only
            /// </summary>
            TechnicColorProtectionThread1 = YarnColorRanges.TechnicColorProtectionThread1,

            /// <summary>
            /// color for secure thread, used during jacquard creation only
            /// </summary>
            TechnicColorProtectionThread2 = YarnColorRanges.TechnicColorProtectionThread2,

            /// <summary>
            /// color for draw thread, jacquard independent one yarn insertions for a draw
            /// </summary>
            TechnicColorDrawThread1 = YarnColorRanges.TechnicColorDrawThread1,

            /// <summary>
            /// color for draw thread, used for the combthread yarn
            /// </summary>
            TechnicColorCombThread1 = YarnColorRanges.TechnicColorCombThread1,

            /// <summary>
            /// color for draw thread, used for the elastic yarn
            /// </summary>
            TechnicColorElasticThread1 = YarnColorRanges.TechnicColorElasticThread1,

            /// <summary>
            /// color for draw thread, jacquard dependent
            /// </summary>
            TechnicColorDrawThread2 = YarnColorRanges.TechnicColorDrawThread2,

            /// <summary>
            /// color for draw thread, used for the combthread yarn
            /// </summary>
            TechnicColorCombThread2 = YarnColorRanges.TechnicColorCombThread2,

            /// <summary>
            /// color for draw thread, used for the elastic yarn
            /// </summary>
            TechnicColorElasticThread2 = YarnColorRanges.TechnicColorElasticThread2,

            /// <summary>
            /// color for additional insertions
            /// </summary>
            TechnicColorRibThread5 = YarnColorRanges.TechnicColorRibThread5,
            /// <summary>
            /// color for additional insertions
            /// </summary>
            TechnicColorRibThread6 = YarnColorRanges.TechnicColorRibThread6,
            /// <summary>
            /// color for additional insertions
            /// </summary>
            TechnicColorRibThread7 = YarnColorRanges.TechnicColorRibThread7,
            /// <summary>
            /// color for additional insertions
            /// </summary>
            TechnicColorRibThread8 = YarnColorRanges.TechnicColorRibThread8,
        }
    }

    /// <summary>
    /// Pattern details, for example settings for leaving loops open or closed and what needles should be used for knitting.
    /// </summary>
    #region public enum DirectionType : byte
    [M1PlusRelevant]
    public enum DirectionType : byte
    {
        /// <summary>
        /// Left is 1 and Right is 2, so a zero value is neither direction and not Undefined either.
        /// </summary>
        Right = 2,
        Left = 1,
        Undefined = 3,
        Static = 4,
        // The racking correction item's default direction of each bed (A's TableItemRefRackingCorrection).
        Front = 5
    }
    #endregion

    /// <summary>
    /// Pattern details, for example settings for leaving loops open or closed and what needles should be used for knitting.
    /// </summary>
    #region public enum CycleBehaviorType : byte
    public enum CycleBehaviorType : byte
    {
        /// <summary>
        /// Empty is zero so that an unset cycle reads as no cycle.
        /// </summary>
        Empty = 0,
        RowHeightCycle = 1,
        RowSwitchableCycle = 2,
        RowIndividualSwitchableRow = 3,
        RowAlternativleySwitchableRow = 4,
        RowEndlessLoop = 5,
        Duration = 6,
        FixedCounter = 7,
        HoldFlow = 8,
        MasterCycle = 9,
        VariableCounter = 10,
        VariableStep = 11,
    }
    #endregion

    /// <summary>
    /// Pattern details, for example settings for leaving loops open or closed and what needles should be used for knitting.
    /// </summary>
    #region public enum HeightCalculationKind : byte
    public enum HeightCalculationKind : byte
    {
        Arbitrary = 0,
        LineEndRowToHeightFactor = 1,
        LineHeightWithHeightFactor = 2,
        LooseNumberOfSteps = 3,
        AutomaticUseOfSteps = 4,
        AutomaticWidthTimesHeight = 5,
        ByHeight = 6,
        ByTable = 7
    }
    #endregion

    [M1PlusRelevant]
    #region public enum FixedDalranixRowRangeMarkKeyValues : ushort
    public enum FixedDalranixRowRangeMarkKeyValues : ushort
    {
        /// <summary>
        /// The keys are grouped by hundreds and tens: the first entry of each group ends in 0 and
        /// its entries follow it, e.g. 30100 for the right carrier group and 30101 to 30104 inside
        /// it.
        /// </summary>
        GroupYarnCarrierRight = 30100,
        FloatInAndLockInnerGroupRight = 30101,
        FloatInAndLockOuterGroupRight = 30102,
        FloatOutAndLockInnerGroupRight = 30103,
        FloatOutAndLockOuterGroupRight = 30104,

        /// <summary>
        /// The left group mirrors the right one at an offset of 10, so 30101 pairs with 30111.
        /// </summary>
        GroupYarnCarrierLeft = 30110,
        FloatInAndLockInnerGroupLeft = 30111,
        FloatInAndLockOuterGroupLeft = 30112,
        FloatOutAndLockInnerGroupLeft = 30113,
        FloatOutAndLockOuterGroupLeft = 30114,

        GroupFastBindingOff = 30200,
        FollowUpRacking = 30201,
        RepetitionUntilVlVrMax = 30202,
        WidthAdaption = 30203,

        GroupDoubling = 30300,
        NotInsertTransferRows = 30301,

        GroupLengthCompensation = 30310,
        ResidualYarnRepeatingInsert = 30311,

        GroupWaistbandHeight = 30320,
        MinimumWaistbandHeight = 30321,
    }
    #endregion

    #region public enum GlobalSintralGroupMainIndex : int
    public enum GlobalSintralGroupMainIndex : int
    {
        BeforeStart = 1,
        CombThread = 2,
        CombThread2Pieces = 3,
        Transfer = 4,
    }
    #endregion

    #region public enum FadeOutRefProperties : int
    public enum FadeOutRefProperties : int
    {
        /// <summary>
        /// These members name properties of IFadeOutRef; keep them in step when a property is added
        /// or renamed.
        /// </summary>
        Width = 0,
        FillingUnionKeyOrId = 1,
        KnittingElementOffsetX = 2,
        UseKnittingElementColor = 3,
        IsNoFadeOutInJacquards = 4,
        IsNoOverwriteOfCaColor = 5,
    }
    #endregion

    #region public enum DefaultShapeLineValuesProperties : int
    public enum DefaultShapeLineValuesProperties : int
    {
        /// <summary>
        /// These members name properties of IDefaultShapeLineValues; FadeOutHeight and
        /// FadeOutWidthSteppingIncrease have no property there.
        /// </summary>
        BindOffKnittingElement = 0,
        FadeOutWidth = 1,
        FadeOutHeight = 2,
        FadeOutWidthSteppingIncrease = 3,
        FadeOutFillingUnionKeyOrId = 4,
        NarrowingShapeNarrowingLook = 5,
        NarrowingWidth = 6,
        NarrowingIncrease = 7,
        NarrowingFillingUnionKeyOrId = 8,
        WideningShapeOverlapWidthWidening = 9,
        WideningWidth = 10,
        WideningIncrease = 11,
        WideningFillingUnionKeyOrId = 12,
        MultiStepNarrowingFillingUnionKeyOrId = 13,
        MultiStepWideningFillingUnionKeyOrId = 14,
        RangeAttributeTableItemKey = 15,
        BindingOffFromStepWidth = 16,
        RibType = 17,
    }
    #endregion

    #region public enum GoreDataRefProperties : int
    public enum GoreDataRefProperties : int
    {
        /// <summary>
        /// These members name properties of IGoreDataRef.
        /// </summary>
        IsBindOff = 0,
        IsAlignNumberOfRows = 1,
        NumberOfRowsInGore = 2,
        NumberOfRowsAdditional = 3,
    }
    #endregion

    #region public enum CurveParameterRefProperties : int
    public enum CurveParameterRefProperties : int
    {
        /// <summary>
        /// These members name properties of ICurveParameterRef; the numbers do not follow the
        /// property order, e.g. CountTypeFairIsle is 23.
        /// </summary>
        HeightCalculationKind = 0,
        HeightFactor = 1,
        HeightOffset = 2,
        CountStepMarksFairIsle = 3,
        CountStepsFairIsle = 4,
        IsBindOffAndNarrowingInOneRow = 5,
        IsCurveBindOffAllowed = 6,
        MinStepHeightAtEnd = 7,
        MinStepHeightNarrowing = 8,
        MinStepHeightWidening = 9,
        PercentualBindOffWidth = 10,
        BindOffWidthInStitches = 11,
        IsFixedBindOffWidthInStitches = 12,

        PredefinedStepsBasePoints = 13,

        RibType = 14,
        RibWidth = 15,
        StepWidthNarrowing = 16,
        StepWidthNarrowingMax = 17,
        StepWidthNarrowingUpperLimit = 18,
        StepWidthWidening = 19,
        StepWidthWideningMax = 20,
        StepWidthWideningUpperLimit = 21,
        SteppingHeightOption = 22,
        CountTypeFairIsle = 23,
    }
    #endregion

    #region public enum GradingPointDependendyKind : int
    public enum GradingPointDependendyKind : int
    {
        /// <summary>
        /// The kind selects which of the grading point keys in IGradingPointDependencyRef apply.
        /// </summary>
        Mirror = 0,
        Axis = 1,
        Position = 2,

        // Names the grading view uses beside the members above.
        Orientation = 3,

        // A point that takes its value from the grading table's value B (the grading template's).
        GradingTableValueB = 20,

        // The kind a grading point item gives a dependency it creates before the dependency's
        // Load reads the stored kind, and the kind of a dependency on a fabric piece contour point
        // (the grading point item's legacy load).
        Base = 21,
        FabricPieceContour = 22,

        // A point that takes the grading of the point it refers to, and one at a horizontal
        // distance from it (the table template 99's).
        UsedGra = 30,
        DistanceHor = 31,

        // A point that follows the overlocking seam, and one of the front or rear area (the
        // table template 97's).
        Overlocking = 32,
        FrontArea = 33,
        RearArea = 34,

        // A point placed absolutely or relative to another point (the segment template 38's).
        Absolute = 35,
        Relative = 36,

        // A point that follows a reference grading point (the segment template 34's).
        FromReferenceGradingPoint = 37,

        // A point that depends on another grading point, and one that shares a common reference
        // point with it (the template 53's).
        GradingPointDependency = 40,
        CommonReferencePoint = 41,

        // A point graded by a grading rule (the template 90's).
        GradingRule = 50,

        // A point that copies its partner (the template 79's).
        Copy = 60,

        // A point that keeps a constant value (the template 82's).
        Constant = 70,

        // A point of the profile and one of the segment (the template 111's).
        PRGPT = 80,
        SEGPT = 81,

        // A point calculated from its dependency (the template 117's).
        CalcDependency = 90,

        // A point offset in X, in Y and far to the back (the template 81's).
        OffsetX = 100,
        OffsetY = 101,
        OffsetFarBack = 102,

        // A point that follows its related point on one axis (the template 1's).
        Standard = 110,

        // A point graded by a width measurement to another point, and one graded from the centre
        // to a body circle (the template 80's).
        WidthMeasurement = 1000,
        DvhcFromCenterToCircle = 1001,

        // A point graded from the left beginning and one from the right end (the template 6's).
        LeftBeginning = 1002,
        RightEnd = 1003,

        // A point graded by its distance to its partner point (the template 4's).
        Distance = 1004,

        // A normal grading rule (the template 55's).
        NORMAL = 1005,

        // A point that follows its partner in parallel (the template 33's).
        Parallel = 1006,

        // The template 119's kinds: graded in points, by the circumference length, the girth, the
        // height for the inside and the outside seam, the width, composed in Y, by reference.
        GradeInPoints = 1007,
        CircumferenceLength = 1008,
        Girth = 1009,
        HeightForInsideSeam = 1010,
        HeightForOutsideSeam = 1011,
        Breite = 1012,
        CompositeY = 1013,
        Reference = 1014,

        // A point displaced by the point it refers to (the grading point business's).
        Displacement = 1015,

        // A point held at a distance from its partner, recorded on both points, and one that
        // extends its partner across (the grading point business's).
        Standoff = 1016,
        Extension = 1017,

        // The template 118's kind: graded with its paired point.
        Gxx = 1018,

        // The template 89's kind: a fixed point.
        Fixed = 1019,

        // The template 109's kinds: relative in both directions and in X.
        RelativeBoth = 1020,
        RelativeX = 1021,

        // The grading point business's points defined by the intersection of two lines
        // crossing or of one line with another (no such point is mirrored).
        CrossIntersection = 1022,
        LineIntersection = 1023,
        // The template 32's kind: a point placed by its coordinate along one axis from another.
        Coordinate = 1025,
        // The template 83's kinds: a point's horizontal and its vertical source.
        HorizontalSource = 1026,
        VerticalSource = 1027,
        // The template 5's: a point that depends on another.
        Depend = 1028,
        // The template 39's kind (the number its name carries).
        GradingPoint_200000_Kind = 200000,
        // The template 84's kinds: a point moved by a dimensioning and by a formula's value.
        Dimension = 200001,
        FormulaValueModifier = 200002,
        // The template 37's: a point that depends directly on another.
        Direct = 200003,
        // The template 22's: relative to the chest and waist, the linking-row points A to D and HA,
        // HB, and the waist's and chest's lower and upper bounds.
        ChestRel = 300,
        WaistRel = 301,
        PosA = 302,
        PosB = 303,
        PosC = 304,
        PosD = 305,
        PosHA = 306,
        PosHB = 307,
        WaistMin = 308,
        WaistMax = 309,
        ChestMin = 310,
        ChestMax = 311,
        // The template 110's: a point at a percentage between points, a delta, and the optimal
        // graded sizes.
        PointPercent = 320,
        Delta = 321,
        OptimalGradedSize = 322,
        OptimalGradedSize2 = 323,
        // A variable dependency (the template 27's).
        Variable = 400,
        // The neck, back line and side dependencies (the basic-data template 56's).
        NeckPoint = 410,
        NeckPointCenter = 411,
        NeckLineWidthRight = 412,
        NeckLineWidthLeft = 413,
        NeckCurveSmallLeft = 414,
        NeckCurveBigLeft = 415,
        NeckCurveSmallRight = 416,
        NeckCurveBigRight = 417,
        BackLineLeft = 418,
        NeckHoleDepthRight = 419,
        NeckHoleDepthLeft = 420,
        ToLeft = 421,
        ToRight = 422,
        // A dependency on another point and on the origin (the template 137's).
        Dependency = 430,
        Origin = 431,
        // A dependency combined of several ids (the template 51's).
        Combined = 432,
        // A point dependent on another in the shape's width and height (the template 112's).
        DependentGradingPointInShapeWidth = 433,
        DependentGradingPointInShapeHeight = 434,
        // Horizontal and vertical formula dependencies (the basic-data template 113's).
        HorzFormula = 435,
        VertFormula = 436,
        // The template 76's point dependencies.
        PointOnShape = 437,
        AdjustedParallelPositionToBefore = 438,
        AdditionOrSubtraction = 439,
        RelativePosition = 440,
        // The template 50's dependencies.
        HorizontalStaticGroup = 441,
        StaticFree = 442,
        ToMasterSamePatternPart = 443,
        ShapeBenchmark = 444
    }
    #endregion

    #region public enum GradingPointDependencyOrientation : int
    public enum GradingPointDependencyOrientation : int
    {
        OnHorizontalAxis = 0,
        OnVerticalAxis = 1,
        OnBothAxis = 2,

        // The positive and the negative direction of the dependency (the grading template's).
        Positive = 20,
        Negative = 21,

        // A fabric piece contour dependency that follows the contour only (the grading point
        // item's legacy load).
        FabricPieceContourOnlyContour = 22,

        // No orientation, and the diagonal one (the segment template 38's).
        None = 30,
        Diagonal = 31,

        // The order in which grading resolves a dependency: rows first or columns first (the
        // template 53's).
        RowBeforeColumn = 40,
        ColumnBeforeRow = 41,

        // A dependency that keeps no orientation (the template 90's).
        Independent = 50,

        // A dependency that mirrors its partner (the template 79's).
        Mirrored = 60,

        // A dependency that follows the size (the template 82's).
        Size = 70,

        // A dependency to the left (the template 111's).
        Left = 80,

        // An outer dependency, and one with no orientation (the template 80's).
        Outer = 1000,
        Undefined = 1001,

        // To the shape's left and to its right (the template 6's).
        ShapeLeft = 1002,
        ShapeRight = 1003,

        // The normal orientation (the template 55's).
        NORMAL = 1004,

        // Along the shape's elements (the template 118's).
        Elements = 1005,

        // The measured ordinate and the total height's maximum or minus (the template 89's).
        MeasureOrd = 1006,
        TotalheightMaxorMinus = 1007,

        // A pair held on the angle through a third point (the grading point business's).
        OnAngle = 1008,

        // From the parent grading point's origin (the template 109's).
        ParentGradingPointOrigin = 1009,
        // The template 83's vertical dependencies.
        Rotation_Top = 1010,
        // The template 5's.
        Top = 1011,
        // The template 39's (the number its name carries).
        Depending_100000_Orientation = 100000,
        // The template 84's formula modifications.
        AddToX = 100001,
        AddToY = 100002,
        SubtractFromX = 100003,
        SubtractFromY = 100004,
        // The template 98's.
        Axial = 100005,
        // The template 59's.
        Forward = 100006,
        Backward = 100007,
        // The template 110's: the first size and half the way.
        First = 320,
        Half = 321,
        // A hundred (the template 139's).
        Hundred = 1102,
        // Mirrored vertically and horizontally (the template 51's).
        VerticalMirrored = 2000,
        HorizontalMirrored = 2001,
        // Not negative, and at knee height (the basic-data template 113's).
        NonNegative = 2002,
        KneeHeight = 2003,
        // Orthogonal and parallel (the template 76's).
        Orthogonal = 2004,
        Parallel = 2005,
        // The middle (the template 50's).
        Middle = 2006
    }
    #endregion

    #region public enum GradingPointDependencyRefProperties : int
    public enum GradingPointDependencyRefProperties : int
    {
        /// <summary>
        /// These members name properties of IGradingPointDependencyRef.
        /// </summary>
        Kind = 0,
        Orientation = 1,
        KindMirrorGradingPointMirrored = 2,
        KindMirrorGradingPointAxis = 3,
        KindAxisGradingPoint1 = 4,
        KindAxisGradingPoint2 = 5,
        KindPositionGradingPoint = 6,
    }
    #endregion

    #region public enum GradingPointDependenciesChangeType : int
    public enum GradingPointDependenciesChangeType
    {
        Added = 0,
        Removed = 1
    }
    #endregion

    #region public enum ConcreteDimensioningDataChangeType : int
    public enum ConcreteDimensioningDataChangeType : int
    {
        Added = 0,
        Removed = 1
    }
    #endregion

    #region public enum ConcreteDimensioningDataProperties : int
    public enum ConcreteDimensioningDataProperties : int
    {
        /// <summary>
        /// These members name properties of IConcreteDimensioningData.
        /// </summary>
        Factor = 0,
        StartGradingPointKey = 1,
        EndGradingPointKey = 2,
        Offset = 3,
        IsMasterDimension = 4,
    }
    #endregion

    #region public enum ControlDataChangeType : int
    public enum ControlDataChangeType : int
    {
        Added = 0,
        Removed = 1
    }
    #endregion
}
