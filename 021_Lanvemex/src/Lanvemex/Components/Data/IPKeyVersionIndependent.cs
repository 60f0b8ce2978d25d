
namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Contains all keys to the VersionIndependentPropertyBag which are used directly in the application.
    /// </summary>
    /// <remarks>
    /// !!!ATTENTION!!! since fourth quarter 2016, we changed all those keys with numbers behind the first three chars !!!ATTENTION!!!
    /// !!!when adding new enum members PLEASE alter this remark so it fits to the last enum member!!!
    /// </remarks>
    public enum IPKeyVersionIndependent : ushort
    {
        /// <summary>
        /// This enum uses the 50000 range, which keeps its keys apart from the 40000 and 20000
        /// ranges of the other key enums.
        /// </summary>
        RecentFileList = 50001,

        RecentLocationList = 50002,

        /// <summary>
        /// Store information for Serialization purpose in <see cref="SerializationStoreConfiguration"/>.
        /// </summary>
        TargetIdForDrop = 50003,
        /// <summary>
        /// Store information for Serialization purpose in <see cref="SerializationStoreConfiguration"/>.
        /// </summary>
        SourceIdForDrop = 50004,
        /// <summary>
        /// Store information for Serialization purpose in <see cref="SerializationStoreConfiguration"/>.
        /// </summary>
        KnittingElementUpdateFlag = 50005,
        /// <summary>
        /// Store information for Serialization purpose in <see cref="SerializationStoreConfiguration"/>.
        /// </summary>
        UpdatedIdForKnittingElement = 50006,
        /// <summary>
        /// Store information for keeping Symbols ToolTip Status in <see cref="SymbolView.xaml.cs"/>.
        /// </summary>
        LastSymbolViewToolTipStatus = 50007,
        /// <summary>
        /// Store information for keeping Ke selection in <see cref="ExplorerView.xaml.cs"/>.
        /// </summary>
        ExplorerSelectedKE = 50008,

        //******************
        //**  Drawing Options   **
        //******************
        DrawingCircleOption = 50010,
        /// <summary>
        /// 50009 is skipped before this group.
        /// </summary>
        DrawingDeleteNeedleOption = 50011,
        DrawingDeleteRowOption = 50012,
        DrawingFillingOption = 50013,
        DrawingInsertNeedleOption = 50014,
        DrawingInsertRowOption = 50015,
        DrawingLineOption = 50016,
        DrawingMultiCopyOption = 50017,
        DrawingPencilOption = 50018,
        DrawingPolygonOption = 50019,
        DrawingRectangleOption = 50020,
        DrawingTextOption = 50021,

        WindowPositionMainWindowShapeGrading = 50022,
        WindowStateMainWindowShapeGrading = 50023,
        /// <summary>
        /// LastLayoutSettingsMainWindowShapeGrading uses 50024 and addresses its own stored entry.
        /// </summary>
        LastLayoutSettingsMainWindowShapeGrading = 50024,
        /// <summary>
        /// This member uses 50239, placed above the other members, so it has its own stored entry.
        /// </summary>
        UserDefinedSettings1MainWindowShapeGrading = 50239,
        UserDefinedSettings2MainWindowShapeGrading = 50025,
        DefaultWindowPositionMainWindowShapeGrading = 50026,
        User1WindowPositionMainWindowShapeGrading = 50027,
        User2WindowPositionMainWindowShapeGrading = 50028,
        DefaultWindowStateMainWindowShapeGrading = 50029,
        User1WindowStateMainWindowShapeGrading = 50030,
        User2WindowStateMainWindowShapeGrading = 50031,
        CurveParameterLine = 50032,
        CurveParameterJ = 50033,
        CurveParameterR = 50034,
        CurveParameterS = 50035,
        CurveParameterConcave = 50036,
        CurveParameterConvex = 50037,

        TableMasurementGridSplitterRelationPosition = 50038,
        TableMasurementShowCorrectionValues = 50039,
        TableMasurementShowAllGroupValues = 50040,

        KeDbDataChanged = 50041,


        WindowPositionMainWindowRecolorPattern = 50042,
        WindowStateMainWindowRecolorPattern = 50043,
        LastLayoutSettingsMainWindowRecolorPattern = 50044,

        CurveParameterFairIsle = 50045,
        CurveParameterAngularInsideFrom = 50046,
        CurveParameterAngularOutsideForm = 50047,
        CurveParameterPresetStepping = 50048,
        /// <summary>
        /// 50049 is skipped.
        /// </summary>
        GradingViewOptions = 50050,
        YarnViewOptions = 50051,
        NewGradingShapeSettings = 50052,
        WindowPositionStartPageDialog = 50053,
        WindowPositionStartPageTelrozoDialog = 50054,
        WindowStateStartPageTelrozoDialog = 50055,

        /// <summary>
        /// 50056, 50058 and 50059 are skipped.
        /// </summary>
        PrintingLastSelectedSize = 50057,
        PrintingLastSelectedTableKind = 50060,

        ShowSubLinesCarriageSpeed = 50061,
        ShowSubLinesColor = 50062,
        ShowSubLinesCycles = 50063,
        ShowSubLinesKnittingRangeType = 50064,
        ShowSubLinesMeasurement = 50065,
        ShowSubLinesMultiStepNarrowingDistance = 50066,
        ShowSubLinesRackingCorrection = 50067,
        ShowSubLinesRangeAttribute = 50068,
        ShowSubLinesReclaiming = 50069,
        ShowSubLinesRowRangeMark = 50070,
        ShowSubLinesShapeLine = 50071,
        ShowSubLinesShapeMark = 50072,
        ShowSubLinesShapeSize = 50073,
        ShowSubLinesSintralFunction = 50074,
        ShowSubLinesSintralFunctionCall = 50075,
        ShowSubLinesSintralPrint = 50076,
        ShowSubLinesStitchDensity = 50077,
        ShowSubLinesStitchLength = 50078,
        ShowSubLinesStitchLengthSecond = 50079,
        ShowSubLinesTakeDownAuxiliary = 50080,
        ShowSubLinesTakeDownMain = 50081,
        ShowSubLinesYarnCarrier = 50082,
        ShowSubLinesYarnDefinition = 50083,
        ShowSubLinesYci = 50084,
        ShowSubLinesYdi = 50085,
        ShowSubLinesYarn = 50086,

        PrintingMeasurementTableWithCorrection = 50087,
        PrintingMeasurementTableWithSublines = 50088,
        PrintingMeasurementTable = 50089,
        PrintingStitchDensityTable = 50090,
        PrintingKnittingRangeTable = 50091,
        PrintingYarnTable = 50092,
        PrintingSelectedPaper = 50093,
        PrintingSelectedPaperOrientation = 50094,

        /// <summary>
        /// 50095 to 50102 are skipped.
        /// </summary>
        TableMeasurementShowDifferenceColumn = 50103,
        LastSequenceOutputFolder = 50104,
        ShowSubLinesColorParameter = 50105,

        PrintingMeasurementWithMeasurementTable = 50106,
        PrintingMeasurementWithStitchDensityTable = 50107,

        ShapeLinePropertiesShowLinePreview = 50108,

        PrintingLastSelectedShapeSizes = 50110,
        ShowSubLinesOrder = 50112,

        TableMeasurementShowPrintOutColumn = 50113,

        /// <summary>
        /// Values jump from 50113 to 50124; the unused numbers between should not be filled without
        /// checking stored data.
        /// </summary>
        GradingOptionsDialog = 50124,

        PrintingUserDefinedFabricPiecesDialog = 50125,
        PrintingUserDeficydaNorDialog = 50126,
        PrintingUserDefinedShapeSizesDialog = 50127,
        PrintingUserDefinedTablesDialog = 50128,
        PrintingPreviewDialog = 50129,
        PrintingDefaultDialog = 50130,
        PrintingCustomerDialog = 50131,

        MirroringDialog = 50132,
        JacquardDialog = 50133,
        JacquardDialogConfig = 50134,
        RegionManagementDialog = 50135,
        ImageToPatternElementDialog = 50136,
        JacquardBorderDialog = 50137,
        ShowSubLinesJacquard = 50138,

        /// <summary>
        /// Store information for keeping Symbols ControlDataArea ToolTip Status in <see cref="PatternDataView.xaml.cs"/> 
        /// </summary>
        LastSymbolViewControlAreaToolTipStatus = 50140,

        IsWorkingWithYarn = 50141,
        ControlDataSettings = 50142,

        KnittingElementToolWindowIsSmallVariant = 50143,
        KnittingElementToolWindowFavoritIsSmallVariant = 50144,
        
        PlatingBorderDialog = 50145,
        KnittingElementToolWindowSortDescription = 50146,
        KnittingElementToolWindowFavoritSortDescription = 50147,
        DotToolTipConfiguration = 50148,
        MinusToolTipConfiguration = 50149,
        CommaToolTipConfiguration = 50150,
        GetCurrentToolTipConfiguratioType = 50151,

        /// <summary>
        /// Values jump from 50151 to 50196 and later skip more ranges; new members go above 50239.
        /// </summary>
        FabricPiecePropertiesDialogPosition = 50196,

        NewDimensioningDialogPosition = 50199,

        ShapeElementPropertiesDialogPosition = 50229,
        NewShapeSizeDialogPosition = 50230,
        RegradingSizeDialogPosition = 50231,
        NewShapeSizesDialogPosition = 50232,
        ImportSHPShapeDialogPosition = 50233,
        FabricPieceSelectionDialogSettings = 50234,
        GraphicPrintOptionsDialogSettings = 50235,
        ShapeSizeSelectionDialogSettings = 50236,
        TablePrintOptionsDialogSettings = 50237,

        // The key the knitting element bar listens on for elements dropped from another process.
        KnittingElementDropped = 50238,
    }
}
