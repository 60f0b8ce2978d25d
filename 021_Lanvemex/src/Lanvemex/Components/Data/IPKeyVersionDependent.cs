/*
 * Assigns a fixed ushort number to each named setting key, so code can refer to a key by name
 * while the number is the value it carries. Every member sets its value explicitly between 40002
 * and 40105. Declaration order therefore has no effect, and a member's number changes only when
 * its literal does. Numbers are unique within the enum but not contiguous.
 */
namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Contains all keys to the VersionIndependentPropertyBag which are used directly in the application.
    /// </summary>
    /// <remarks>
    /// !!!ATTENTION!!! since fourth quarter 2016, we changed all those keys with numbers behind the first three chars !!!ATTENTION!!!
    /// !!!when adding new enum members PLEASE alter this remark so it fits to the last enum member!!!
    /// </remarks>
    public enum IPKeyVersionDependent : ushort
    {
        /// <summary>
        /// The range starts at 40002 and no member holds 40001, so casting 40001 to this type gives
        /// a value that Enum.IsDefined rejects.
        /// </summary>
        CurrentTheme = 40002,
        M1PlusDirectoryForImport = 40003,
        GlobalStatusPageOpen = 40004,
        CustomerMachineDatabase = 40005,
        CustomerKnittingElementDatabase = 40006,
        ViewModelDataNewPatternSerialize = 40007,
        /// <summary>
        /// From here, window keys come in position and state pairs on consecutive numbers, such as
        /// 40008 and 40009 for the startup window.
        /// </summary>
        WindowPositionMainWindowStartup = 40008,
        WindowStateMainWindowStartup = 40009,
        WindowPositionMainWindowPattern = 40010,
        WindowStateMainWindowPattern = 40011,
        WindowPositionMainWindowKnittingElement = 40012,
        WindowStateMainWindowKnittingElement = 40013,
        TableFontSize = 40014,
        StepHelpingGrid = 40015,
        HelpingGridVisible = 40016,
        StepIntermediateGrid = 40017,
        IntermediateGridVisible = 40018,
        StepMainGrid = 40019,
        MainGridVisible = 40020,
        GridVisible = 40021,
        CollapsedGroupSymbolControls = 40022,
        CrossHairCursor = 40023,
        KnittingElementSymbolsScaling = 40024,
        ViewModelDataNewKnittingElementSerialize = 40025,
        LastDirectory = 40026,
        WindowPositionMainWindowShape = 40027,
        WindowStateMainWindowShape = 40028,
        ColorHelpingGrid = 40029,
        ColorIntermediateGrid = 40030,
        ColorMainGrid = 40031,
        /// <summary>
        /// 40032 is skipped: ColorMainGrid ends at 40031 and this member starts at 40033, so no
        /// member of this enum holds 40032.
        /// </summary>
        LastLayoutSettingsMainWindowPattern = 40033,
        LastLayoutSettingsMainWindowKnittingElement = 40034,
        LastLayoutSettingsMainWindowShape = 40035,
        UserDefinedSettings1MainWindowPattern = 40036,
        UserDefinedSettings1MainWindowKnittingElement = 40037,
        UserDefinedSettings1MainWindowShape = 40038,
        UserDefinedSettings2MainWindowPattern = 40039,
        UserDefinedSettings2MainWindowKnittingElement = 40040,
        UserDefinedSettings2MainWindowShape = 40041,
        DefaultWindowPositionMainWindowPattern = 40042,
        DefaultWindowPositionMainWindowKnittingElement = 40043,
        DefaultWindowPositionMainWindowShape = 40044,
        User1WindowPositionMainWindowPattern = 40045,
        User1WindowPositionMainWindowKnittingElement = 40046,
        User1WindowPositionMainWindowShape = 40047,
        User2WindowPositionMainWindowPattern = 40048,
        User2WindowPositionMainWindowKnittingElement = 40049,
        User2WindowPositionMainWindowShape = 40050,
        DefaultWindowStateMainWindowPattern = 40051,
        DefaultWindowStateMainWindowKnittingElement = 40052,
        DefaultWindowStateMainWindowShape = 40053,
        User1WindowStateMainWindowPattern = 40054,
        User1WindowStateMainWindowKnittingElement = 40055,
        User1WindowStateMainWindowShape = 40056,
        User2WindowStateMainWindowPattern = 40057,
        User2WindowStateMainWindowKnittingElement = 40058,
        User2WindowStateMainWindowShape = 40059,
        /// <summary>
        /// 40060 has no member, and the configuration-page keys run from 40061 to 40067.
        /// </summary>
        UiSettingsConfigurationViewCombClampPage = 40061,
        UiSettingsConfigurationViewFurtherPage = 40062,
        UiSettingsConfigurationViewIntarsiaPage = 40063,
        UiSettingsConfigurationViewKnittingAreaPage = 40064,
        UiSettingsConfigurationViewOptimizationPage = 40065,
        UiSettingsConfigurationViewSintralPage = 40066,
        UiSettingsMachineConfigurationPage = 40067,
        TableUiSettings = 40068,
        NewPatternDialogHeight = 40069,
        ReplaceStartDialogHeight = 40070,
        ViewModelDataReplaceStartSerialize = 40071,
        NewRegionDialogHeight = 40072,
        ViewModelDataNewRegionSerialize = 40073,
        /// <summary>
        /// 40074 has no member between the region serialize key at 40073 and this one at 40075.
        /// </summary>
        PatternFancySelectedIndex = 40075,
        PatternIsSecureKnitting = 40076,
        ViewModelDataNewShapeSerialize = 40077,

        /// <summary>
        /// 40078 and 40079 are unused, and numbering resumes here at 40080.
        /// </summary>
        AutoScrollTick = 40080,
        AutoScrollSpeedFactor = 40081,
        WindowPositionTemplateEditor = 40082,
        WindowStateTemplateEditor = 40083,
        DefaultColorModuleFrontier = 40084,
        J = 40085,
        ShapeToPatternLastMachine = 40086,
        LastDbFolderPickupAfterPressOffKe = 40087,
        LastDbFolderStartKE = 40088,
        ClosePageAfterProjectLoad = 40089,
        TelrozoOptionsGradingPropertiesData = 40090,
        /// <summary>
        /// CurrentThemeId has its own number, 40091, separate from CurrentTheme at 40002, so the
        /// two address different keys.
        /// </summary>
        CurrentThemeId = 40091,
        /// <summary>
        /// The Guid variants take new numbers, 40092 and 40093, instead of reusing 40087 and 40088,
        /// so both forms can coexist.
        /// </summary>
        LastDbFolderPickupAfterPressOffKeGuid = 40092,
        LastDbFolderStartKEGuid = 40093,
        ViewModelDataNewPatternSerializeMachineDatabase = 40094,
        ShapeToPatternCombClampSettings = 40095,
        UiSettingsConfigurationViewCombClampPage2 = 40096,
        UseLocalHelp = 40097,
        UiSettingsMachineConfigurationMachineSelectionDialog = 40098,
        UiSettingsConfigurationViewJacquardPage = 40099,
        SymbolViewUserDefinedViewModeCombinations=40100,


        /// <summary>
        /// Values continue from 40100 upward; the next new member takes 40106 or higher.
        /// </summary>
        GradingViewSettings = 40101,
        /// <summary>
        /// A member with the same name exists in IPKeyVersionIndependent with the value 50230. The
        /// two are distinct enum types, so casting each to ushort gives 40102 and 50230.
        /// </summary>
        NewShapeSizeDialogPosition = 40102,
        NewShapeSizesDialogPosition = 40103,
        ShapeSizesRemoveDialogPosition = 40104,
        /// <summary>
        /// This is the last member, at 40105, and the underlying ushort limits any later value to
        /// 65535.
        /// </summary>
        WindowPositionYarnCarrierDialog = 40105,
    }
}
