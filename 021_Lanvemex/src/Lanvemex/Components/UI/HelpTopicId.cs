/*
 * Help topic numbers that IHelpSystem.ShowTopic takes, grouped by leading hex digit: 0x1000
 * dialogs, 0x2000 table controls, 0x3000 controls, 0x4000 views and 0x5000 windows. Every member
 * has an explicit value, so reordering or inserting lines shifts no other number. The unused
 * markers show values left free inside a block, and two members given the same value would name
 * one topic. For example, Dialog_Configuration is 0x1001, which is 4097.
 */
namespace Lanvemex.Components.UI
{
    /// <summary>
    /// No underlying type is given, so the values are ints, and changing a number changes which
    /// topic that member stands for.
    /// </summary>
    public enum HelpTopicId
    {
        // Dialogs
        Dialog_NewPattern = 0x1000,
        /// <summary>
        /// The first dialog block rises by one per line from 0x1000 to 0x1019.
        /// </summary>
        Dialog_Configuration = 0x1001,
        Dialog_Property = 0x1002,
        Dialog_StitchDensity = 0x1003,
        Dialog_WhatsNew = 0x1004,
        Dialog_Progress = 0x1005,
        Dialog_ColorSelection = 0x1006,
        Dialog_Options = 0x1007,
        Dialog_GridOptions = 0x1008,
        Dialog_ImportStateSelection = 0x1009,
        Dialog_ItemSelection = 0x100A,
        Dialog_MachineSelection = 0x100B,
        Dialog_KnittingElementProperties = 0x100C,
        Dialog_NewKnittingElement = 0x100D,
        Dialog_Info = 0x100E,
        Dialog_ImageImport = 0x100F,
        Dialog_ReplaceStart = 0x1010,
        /// <summary>
        /// From here to 0x1019 the names lack the Dialog_ prefix, yet their values keep them in the
        /// dialog block.
        /// </summary>
        FolderPropertiesDialog = 0x1011,
        GC_ShapeGrading = 0x1012,
        GC_ShapeGradingDescription = 0x1013,
        GC_ShapeSizesRemove = 0x1014,
        NewGradingShapeDialogChangeElementType = 0x1015,
        NewRegion = 0x1016,
        OptionsCommon = 0x1017,
        OptionsDlgGrading = 0x1018,
        OptionsDlg_Directory = 0x1019,
        // Unused 0x101A
        // Unused 0x101B
        // Unused 0x101C
        // Unused 0x101D
        // Unused 0x101E
        // Unused 0x101F
        Dialog_YarnCarrier = 0x1020,
        /// <summary>
        /// After the unused gap the dialog block resumes at 0x1020 and runs without holes to
        /// 0x1041, so the first value past its end is 0x1042.
        /// </summary>
        Dialog_RegionManagement = 0x1021,
        Dialog_ShapeEditor = 0x1022,
        Dialog_MultiStepNarrowingDistances = 0x1023,
        Dialog_StepChanging = 0x1024,
        Dialog_AnchorPoints = 0x1025,
        Dialog_NewShapeElement = 0x1026,
        Dialog_GradingShapeToPattern = 0x1027,
        Dialog_NewGradingShape = 0x1028,
        Dialog_NewShape = 0x1029,
        Dialog_NewShapeSizeDialog = 0x102A,
        Dialog_NewShapeSizesDialog = 0x102B,
        Dialog_CurveCalculationParameters = 0x102C,
        Dialog_GoreKnittingOptions = 0x102D,
        Dialog_FabricPieceProperties = 0x102E,
        Dialog_ShapeMarkProperties = 0x102F,
        Dialog_SteppingParameter = 0x1030,
        Dialog_SoftwareUpdate = 0x1031,
        Dialog_AdjustShapeType = 0x1032,
        Dialog_PrintCustomerLayout = 0x1033,
        Dialog_PrintStandardLayout = 0x1034,
        Dialog_PrintPrintPreview = 0x1035,
        Dialog_NewDimensioning = 0x1036,
        Dialog_MultiStepWideningDistances = 0x1037,
        Dialog_SetupSelection = 0x1038,
        Dialog_GoreTemplatesSelection = 0x1039,
        Dialog_StartupTelrozo = 0x103A,
        Dialog_JacquardColorSelection = 0x103B,
        Dialog_JacquardDialog = 0x103C,
        Dialog_JacquardBorderDialog = 0x103D,
        Dialog_CompoundFabricPieces = 0x103E,
        Dialog_ShapeGradingConfiguration = 0x103F,
        Dialog_ShapeElementProperties = 0x1040,
        /// <summary>
        /// At 0x1041, which is 4161, this is the highest dialog value.
        /// </summary>
        Dialog_PlatingBorderDialog = 0x1041,

        // TableControls
        TableControl_Color = 0x2000,
        TableControl_StitchLength = 0x2001,
        /// <summary>
        /// It carries a Table_ prefix, but its value 0x2002 places it among the table controls.
        /// </summary>
        Table_GlobalSintralFunctionCall = 0x2002,
        /// <summary>
        /// Table control values below 0x2023 are sparse, with unused markers between them.
        /// </summary>
        TableControl_CarriageSpeed = 0x2003,
        // Unused 0x2004
        TableControl_Cycles = 0x2005,
        // Unused 0x2006
        TableControl_TakeDownMain = 0x2007,
        // Unused 0x2008
        TableControl_TakeDownAuxiliary = 0x2009,
        // Unused 0x200A
        // Unused 0x200B
        // Unused 0x200C
        // Unused 0x200D
        // Unused 0x200E
        TableControl_RackingCorrection = 0x2011,
        // Unused 0x2012
        TableControl_Reclaiming = 0x2013,
        // Unused 0x2014
        TableControl_Ydi = 0x2015,
        // Unused 0x2016
        TableControl_Yci = 0x2017,
        // Unused 0x2018
        TableControl_Ypi = 0x2019,
        // Unused 0x201A
        // Unused 0x201B
        // Unused 0x201C
        // Unused 0x201D
        // Unused 0x201E
        TableControl_StitchLengthSecond = 0x2021,
        // Unused 0x2022
        TableControl_ShapeBorderOptions = 0x2023,
        /// <summary>
        /// From 0x2023 to 0x2029 the table control values run consecutively.
        /// </summary>
        TableControl_ShapeLine = 0x2024,
        TableControl_RowRangeMark = 0x2025,
        TableControl_YarnCarrier = 0x2026,
        TableControl_SintralPrint = 0x2027,
        TableControl_SintralFunction = 0x2028,
        TableControl_RangeAttribute = 0x2029,
        // Unused 0x202A
        // Unused 0x202B
        // Unused 0x202C
        // Unused 0x202D
        // Unused 0x202E
        // Unused 0x202F
        TableControl_ShapeMeasure = 0x2030,
        /// <summary>
        /// A second consecutive run, 0x2030 to 0x2038, follows the unused 0x202A to 0x202F.
        /// </summary>
        TableControl_PatternRange = 0x2031,
        TableControl_SingleShapeType = 0x2032,
        TableControl_StitchDensity = 0x2033,
        TableControl_YarnDefinition = 0x2034,
        TableControl_KnittingRangeType = 0x2035,
        TableControl_Jacquard = 0x2036,
        TableControl_YarnToPatternColor = 0x2037,
        TableControl_YarnMeasureWheel = 0x2038,

        // Controls
        Control_KnittingElementList = 0x3000,
        /// <summary>
        /// Control values rise by one per line from 0x3000 up to 0x302D without holes.
        /// </summary>
        Control_TraceOutput = 0x3001,
        Control_DrawingLineOptions = 0x3002,
        Control_DrawingRectangleOptions = 0x3003,
        Control_DrawingCircleOptions = 0x3004,
        Control_DrawingPolygonOptions = 0x3005,
        /// <summary>
        /// It has no Control_ prefix, but its value 0x3006 sits inside the control block.
        /// </summary>
        FormExpGrading = 0x3006,
        Control_DrawingPencilOptions = 0x3007,
        Control_KnittingElementSymbols = 0x3008,
        Control_RegionItemsControl = 0x3009,
        Control_ImportReport = 0x300A,
        Control_DrawingInsertRowOptions = 0x300B,
        Control_DrawingInsertNeedleOptions = 0x300C,
        Control_DrawingDeleteRowOptions = 0x300D,
        Control_DrawingDeleteNeedleOptions = 0x300E,
        Control_NeedleActionSymbols = 0x300F,
        Control_ShapeAttributeSymbols = 0x3010,
        Control_GlobalStatusMonitor = 0x3011,
        Control_DrawingMultiCopyOptions = 0x3012,
        Control_KnittingElementProperties = 0x3013,
        Control_ModificationHistoryControl = 0x3014,
        Control_OutputControl = 0x3015,
        Control_DrawingFillingOptions = 0x3016,
        Control_DrawingFillingLineOptions = 0x3017,
        Control_ColorTooltipControlColumn = 0x3018,
        Control_PatternProperties = 0x3019,
        Control_ShapeProperties = 0x301A,
        Control_TechnicalProcessingControl = 0x301B,
        Control_RegionProperties = 0x301C,
        Control_PatternElementList = 0x301D,
        Control_DrawingTextOptions = 0x301E,
        Control_ShapeEditorControl = 0x301F,
        Control_KnittingElementSelector = 0x3020,
        Control_Configuration = 0x3021,
        Control_GradingShapeList = 0x3022,
        Control_KnitExplorerFavorites = 0x3023,
        Control_SearchAndReplace = 0x3024,
        Control_ShapeFormularEditor = 0x3025,
        Control_ShapeGradingDescription = 0x3026,
        Control_ShapeGradingProperties = 0x3027,
        Control_ShapeList = 0x3028,
        Control_ShapeMeasureKnittingKind = 0x3029,
        Control_ShapePreview = 0x302A,
        Control_SingleShapeProperties = 0x302B,
        Control_ShapeLineProperties = 0x302C,
        /// <summary>
        /// This ends the consecutive control run at 0x302D, which is 12333.
        /// </summary>
        Control_ShapeMarkProperties = 0x302D,
        Control_ShapeGradingDefaults = 0x3020E,
        Control_SingleShapeTypePropertiesControl = 0x3020F,
        Control_YarnConsumption = 0x30210,
        Control_MachineConfiguration = 0x30211,
        Thumbnail = 0x30212,

        // Views
        View_Startup = 0x4000,
        /// <summary>
        /// The view values are 0x4000, 0x4001, 0x4003 and 0x4005 to 0x4008, with 0x4002 and 0x4004
        /// marked unused.
        /// </summary>
        View_Symbol = 0x4001,
        // Unused 0x4002
        View_Fabric = 0x4003,
        // Unused 0x4004
        View_StitchNotation = 0x4005,
        View_ShapeGrading = 0x4006,
        View_ShapeGradingYarn = 0x4007,
        View_Linking = 0x4008,

        // Windows
        Window_KnittingElementExplorer = 0x5000,
        /// <summary>
        /// The window values take 0x5000 to 0x5003 in declaration order.
        /// </summary>
        Window_MainWindowTELROZO = 0x5001,
        Window_GlobalTables = 0x5002,
        Window_MainWindowPattern = 0x5003,
    }
}
