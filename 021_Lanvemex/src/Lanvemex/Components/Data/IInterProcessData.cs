/*
 * Declares a shared store of settings and counters, mostly as paired Get and Set methods that each
 * hold one value: window positions as Int32Rect, WPF window states, flags, numbers, Guids, grid
 * colours, and many dialog or layout states kept as plain strings. Besides these it offers
 * read-only machine needle and cam values and a flag telling whether the backing data can be
 * reached. It also has three counters read through GetIncreasedNext calls and an Enum-keyed
 * indexer that holds one Action per key for change handlers. The interface fixes no string
 * formats, so every caller of a string pair must write and read it in the same way.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The GuidAttribute gives the interface a fixed identity for COM interop; changing the GUID
    /// makes it a different interface to anything that looks it up by that id.
    /// </summary>
    [Guid("C66971FB-4FD0-43E3-BF88-3C98797161DE")]
    [Singleton]
    public interface IInterProcessData : ICleanup
    {
        /// <summary>
        /// The handlers called when the value of a key changes (null: none).
        /// </summary>
        Action<Enum> this[Enum m] { get; set; }

        /// <summary>
        /// The machine's needle counts and cam data that a new state takes over (cylinder, back,
        /// double dial and rib cylinder needles, cylinder diameter and cam, system id, the rib
        /// cylinder's mirrored and the back's cm3 and mirrored needles).
        /// </summary>
        int CylinderNeedles { get; }
        /// <summary>
        /// Like the cylinder count, these machine values have getters only, so nothing in this
        /// interface can change them.
        /// </summary>
        int BackNeedles { get; }
        int DoubleDialNeedles { get; }
        int RibCylinderNeedles { get; }
        int CylinderDiameter { get; }
        int CylinderCam { get; }
        int SystemId { get; }
        int RibCylinderNeedlesMirrored { get; }
        int BackNeedlesCm3 { get; }
        int BackNeedlesMirrored { get; }

        /// <summary>
        /// Whether the data of the other processes can be reached (the monitor is connected).
        /// </summary>
        bool IsDataAccessAvailable { get; }

        /// <summary>
        /// These three calls take no argument and have no setter or plain getter beside them, so
        /// fetching the number and any advance the name implies happen in one call; keep the
        /// returned number instead of calling again to read it.
        /// </summary>
        int GetIncreasedNextKnittingElementNumber();

        int GetIncreasedNextPatternNumber();

        int GetIncreasedNextShapeNumber();
        #region MainWindow

        /// <summary>
        /// Recent files and recent locations are each held as one string, so splitting them into
        /// entries, and the separator between entries, are left to the callers, which must agree on
        /// one format.
        /// </summary>
        string GetRecentFileList();

        void SetRecentFileList(string value);

        string GetExplorerSelectedKe();

        void SetExplorerSelectedKe(string value);

        string GetRecentLocationList();

        void SetRecentLocationList(string value);

        string GetLastDirectory();

        void SetLastDirectory(string value);

        bool GetStartupOpen();

        void SetStartupOpen(bool value);

        string GetKeEditorFilterOptions();

        void SetKeEditorFilterOptions(string value);
        #endregion

        #region Themes
        /// <summary>
        /// The theme is stored twice, once as a name string and once as a Guid, through separate
        /// setters; nothing here keeps the two together, so updating one without the other can
        /// leave them naming different themes.
        /// </summary>
        string GetCurrentTheme();

        void SetCurrentTheme(string value);

        Guid GetCurrentThemeId();

        void SetCurrentThemeId(Guid value);
        #endregion

        #region StartPage
        string GetM1PlusDirectoryForImport();

        void SetM1PlusDirectoryForImport(string value);
        #endregion

        #region Program Status
        bool GetGlobalStatusOpen();

        void SetGlobalStatusOpen(bool value);
        #endregion

        #region Datenbankdateien
        /// <summary>
        /// Both database settings are plain strings with no format or existence check in the
        /// signature, so whether a value is a usable path is left to the code that reads it.
        /// </summary>
        string GetCustomerMachineDatabase();

        void SetCustomerMachineDatabase(string value);

        string GetCustomerKnittingElementDatabase();

        void SetCustomerKnittingElementDatabase(string value);
        #endregion

        #region AutoScroll
        /// <summary>
        /// These are three string slots, two for the new pattern (the plain one and the McData one)
        /// and one for the new shape; the two pattern slots are set by separate calls, so a caller
        /// that stores both should write both before anything reads them.
        /// </summary>
        string GetViewModelDataNewPatternSerialize();

        void SetViewModelDataNewPatternSerialize(string value);

        string GetViewModelDataNewPatternSerializeMcData();

        void SetViewModelDataNewPatternSerializeMcData(string value);

        string GetViewModelDataNewShapeSerialize();

        void SetViewModelDataNewShapeSerialize(string value);
        #endregion

        #region PatternEditorAutoScroll
        /// <summary>
        /// Auto-scroll is kept as an int tick and a double speed factor; the signatures allow zero
        /// or negative values, so any range has to be checked where the values are used.
        /// </summary>
        int GetAutoScrollTick();

        void SetAutoScrollTick(int value);

        double GetAutoScrollSpeedFactor();

        void SetAutoScrollSpeedFactor(double value);
        #endregion

        #region Window Position Startup
        /// <summary>
        /// Int32Rect holds integer X, Y, Width and Height, while WPF window coordinates are
        /// doubles, so a window at Left 120.6 with Width 800.4 has to be converted first; a cast
        /// stores 120 and 800, and the lost fraction does not come back on the next read.
        /// </summary>
        Int32Rect GetWindowPositionMainWindowStartup();

        void SetWindowPositionMainWindowStartup(Int32Rect value);

        /// <summary>
        /// The window state is stored apart from the position, so restoring a window takes two
        /// reads, one for the Int32Rect and one for the WindowState.
        /// </summary>
        WindowState GetWindowStateMainWindowStartup();

        void SetWindowStateMainWindowStartup(WindowState value);
        #endregion

        #region Pattern Position / WindowState
        Int32Rect GetWindowPositionMainWindowPattern();

        void SetWindowPositionMainWindowPattern(Int32Rect value);

        WindowState GetWindowStateMainWindowPattern();

        void SetWindowStateMainWindowPattern(WindowState value);
        #endregion

        #region Recolor Pattern Position / WindowState
        /// <summary>
        /// The recolor pattern window has only this current position and state; unlike the pattern,
        /// knitting element, shape and shape grading windows, it has no Default, User1 or User2
        /// slots.
        /// </summary>
        Int32Rect GetWindowPositionMainWindowRecolorPattern();

        void SetWindowPositionMainWindowRecolorPattern(Int32Rect value);

        WindowState GetWindowStateMainWindowRecolorPattern();

        void SetWindowStateMainWindowRecolorPattern(WindowState value);
        #endregion

        #region NestedKe Position / WindowState
        Int32Rect GetWindowPositionMainWindowKnittingElement();

        void SetWindowPositionMainWindowKnittingElement(Int32Rect value);

        WindowState GetWindowStateMainWindowKnittingElement();

        void SetWindowStateMainWindowKnittingElement(WindowState value);
        #endregion

        #region YarnCarrierDialog Position
        /// <summary>
        /// The yarn carrier dialog's last place (Top in X, Left in Y); fields of int.MaxValue when
        /// none is stored.
        /// </summary>
        Int32Rect GetWindowPositionYarnCarrierDialog();

        /// <summary>
        /// The setter takes the same layout that the getter returns, with Top in X and Left in Y,
        /// so passing a rect with Left in X stores the axes swapped; fields read back as
        /// int.MaxValue must be checked before they are applied to a window.
        /// </summary>
        void SetWindowPositionYarnCarrierDialog(Int32Rect value);
        #endregion

        #region TemplateEditor Position / WindowState
        Int32Rect GetWindowPositionTemplateEditor();

        void SetWindowPositionTemplateEditor(Int32Rect value);

        WindowState GetWindowStateTemplateEditor();

        void SetWindowStateTemplateEditor(WindowState value);
        #endregion

        #region Window Position / Window State DefaultLayout

        /// <summary>
        /// The pattern, knitting element, shape and shape grading windows each have four position
        /// slots, the current one plus Default, User1 and User2, and the same four slots for the
        /// window state; these pairs are spread over several regions.
        /// </summary>
        Int32Rect GetDefaultWindowPositionMainWindowPattern();

        void SetDefaultWindowPositionMainWindowPattern(Int32Rect value);

        Int32Rect GetDefaultWindowPositionMainWindowKnittingElement();

        void SetDefaultWindowPositionMainWindowKnittingElement(Int32Rect value);
        #endregion

        #region Window Position / Window State UserDefinedLayout1

        Int32Rect GetUser1WindowPositionMainWindowPattern();

        void SetUser1WindowPositionMainWindowPattern(Int32Rect value);

        Int32Rect GetUser1WindowPositionMainWindowKnittingElement();

        void SetUser1WindowPositionMainWindowKnittingElement(Int32Rect value);
        #endregion

        #region Window Position / Window State UserDefinedLayout2

        Int32Rect GetUser2WindowPositionMainWindowPattern();

        void SetUser2WindowPositionMainWindowPattern(Int32Rect value);

        Int32Rect GetUser2WindowPositionMainWindowKnittingElement();

        void SetUser2WindowPositionMainWindowKnittingElement(Int32Rect value);
        #endregion

        #region Window State Position Startup
        /// <summary>
        /// These are the Default and User1 window states of the pattern and knitting element
        /// windows; the User2 states of these two windows are declared further down, under Shape.
        /// </summary>
        WindowState GetDefaultWindowStateMainWindowPattern();

        void SetDefaultWindowStateMainWindowPattern(WindowState value);

        WindowState GetDefaultWindowStateMainWindowKnittingElement();

        void SetDefaultWindowStateMainWindowKnittingElement(WindowState value);

        WindowState GetUser1WindowStateMainWindowPattern();

        void SetUser1WindowStateMainWindowPattern(WindowState value);

        WindowState GetUser1WindowStateMainWindowKnittingElement();

        void SetUser1WindowStateMainWindowKnittingElement(WindowState value);

        #region Shape
        /// <summary>
        /// Besides the shape window, the Shape region holds the current and user states of the
        /// shape grading window and the User2 states of the pattern and knitting element windows,
        /// so a search by region heading alone misses them.
        /// </summary>
        WindowState GetWindowStateMainWindowShape();

        void SetWindowStateMainWindowShape(WindowState value);

        WindowState GetWindowStateMainWindowShapeGrading();

        void SetWindowStateMainWindowShapeGrading(WindowState value);

        WindowState GetUser1WindowStateMainWindowShape();

        void SetUser1WindowStateMainWindowShape(WindowState value);

        WindowState GetUser1WindowStateMainWindowShapeGrading();

        void SetUser1WindowStateMainWindowShapeGrading(WindowState value);

        WindowState GetUser2WindowStateMainWindowPattern();

        void SetUser2WindowStateMainWindowPattern(WindowState value);

        WindowState GetUser2WindowStateMainWindowShape();

        void SetUser2WindowStateMainWindowShape(WindowState value);

        WindowState GetUser2WindowStateMainWindowShapeGrading();

        void SetUser2WindowStateMainWindowShapeGrading(WindowState value);

        WindowState GetUser2WindowStateMainWindowKnittingElement();

        void SetUser2WindowStateMainWindowKnittingElement(WindowState value);

        WindowState GetDefaultWindowStateMainWindowShape();

        void SetDefaultWindowStateMainWindowShape(WindowState value);

        /// <summary>
        /// The shape window's four position slots come after its states here, while its Default
        /// state sits with the User2 entries above.
        /// </summary>
        Int32Rect GetWindowPositionMainWindowShape();

        void SetWindowPositionMainWindowShape(Int32Rect value);

        Int32Rect GetDefaultWindowPositionMainWindowShape();

        void SetDefaultWindowPositionMainWindowShape(Int32Rect value);

        Int32Rect GetUser1WindowPositionMainWindowShape();

        void SetUser1WindowPositionMainWindowShape(Int32Rect value);

        Int32Rect GetUser2WindowPositionMainWindowShape();

        void SetUser2WindowPositionMainWindowShape(Int32Rect value);
        #endregion Shape

        #region Shape Grading
        /// <summary>
        /// The Shape Grading region holds the shape grading window's Default state and all four of
        /// its positions; its current, User1 and User2 states are under Shape.
        /// </summary>
        WindowState GetDefaultWindowStateMainWindowShapeGrading();

        void SetDefaultWindowStateMainWindowShapeGrading(WindowState value);

        Int32Rect GetWindowPositionMainWindowShapeGrading();

        void SetWindowPositionMainWindowShapeGrading(Int32Rect value);

        Int32Rect GetDefaultWindowPositionMainWindowShapeGrading();

        void SetDefaultWindowPositionMainWindowShapeGrading(Int32Rect value);

        Int32Rect GetUser1WindowPositionMainWindowShapeGrading();

        void SetUser1WindowPositionMainWindowShapeGrading(Int32Rect value);

        Int32Rect GetUser2WindowPositionMainWindowShapeGrading();

        void SetUser2WindowPositionMainWindowShapeGrading(Int32Rect value);

        #endregion Shape Grading

        #endregion

        #region Curve Parameters
        /// <summary>
        /// Curve settings can be reached through the keyed pair, which takes an
        /// IPKeyVersionIndependent, or through the ten named pairs below; the interface does not
        /// say whether both forms reach the same stored value, so mixing them for one curve type
        /// depends on the implementation.
        /// </summary>
        string GetCurveParameter(IPKeyVersionIndependent curveType);

        void SetCurveParameter(IPKeyVersionIndependent curveType, string value);

        string GetCurveParameterLine();

        void SetCurveParameterLine(string value);

        string GetCurveParameterJ();

        void SetCurveParameterJ(string value);

        string GetCurveParameterR();

        void SetCurveParameterR(string value);

        string GetCurveParameterS();

        void SetCurveParameterS(string value);

        string GetCurveParameterConcave();

        void SetCurveParameterConcave(string value);

        string GetCurveParameterConvex();

        void SetCurveParameterConvex(string value);

        string GetCurveParameterFairIsle();

        void SetCurveParameterFairIsle(string value);

        string GetCurveParameterAngularInsideForm();

        void SetCurveParameterAngularInsideForm(string value);

        string GetCurveParameterAngularOutsideForm();

        void SetCurveParameterAngularOutsideForm(string value);

        string GetCurveParameterPresetStepping();

        void SetCurveParameterPresetStepping(string value);
        #endregion

        #region GradingData
        /// <summary>
        /// The four grading strings are each stored and read through their own pair; the settings
        /// pair declares its setter before its getter, unlike its neighbours.
        /// </summary>
        string GetTelrozoOptionsGradingPropertiesData();

        void SetTelrozoOptionsGradingPropertiesData(string value);

        string GetGradingViewOptions();

        void SetGradingViewOptions(string value);

        void SetGradingViewSettings(string value);

        string GetGradingViewSettings();

        string GetNewGradingShapeSettings();

        void SetNewGradingShapeSettings(string value);
        #endregion

        #region General View Options

        /// <summary>
        /// The helping, intermediate and main grids each have an int step, a visibility flag and a
        /// DataColor, and GridVisible covers the grid as a whole; how the overall flag combines
        /// with the three is not fixed here.
        /// </summary>
        int GetTableFontSize();

        void SetTableFontSize(int value);

        /// <summary>
        /// A step is a plain int, so the signature does not exclude zero or negative steps, and
        /// code that draws grid lines at step intervals must guard against them.
        /// </summary>
        int GetStepHelpingGrid();

        void SetStepHelpingGrid(int value);

        bool GetHelpingGridVisible();

        void SetHelpingGridVisible(bool value);

        DataColor GetColorHelpingGrid();

        void SetColorHelpingGrid(DataColor value);

        int GetStepIntermediateGrid();

        void SetStepIntermediateGrid(int value);

        bool GetIntermediateGridVisible();

        void SetIntermediateGridVisible(bool value);

        DataColor GetColorIntermediateGrid();

        void SetColorIntermediateGrid(DataColor value);

        int GetStepMainGrid();

        void SetStepMainGrid(int value);

        bool GetMainGridVisible();

        void SetMainGridVisible(bool value);

        DataColor GetColorMainGrid();

        void SetColorMainGrid(DataColor value);

        DataColor GetDefaultColorModuleFrontier();

        void SetDefaultColorModuleFrontier(DataColor value);

        bool GetGridVisible();

        void SetGridVisible(bool value);

        string GetCollapsedGroupSymbolControls();

        void SetCollapsedGroupSymbolControls(string value);

        /// <summary>
        /// true...crosshair cursor (standard cursor)
        /// false...graphic-cursor (knitting element symbol or...)
        /// </summary>
        bool GetCrossHairCursor();

        /// <summary>
        /// true...crosshair cursor (standard cursor)
        /// false...graphic-cursor (knitting element symbol or...)
        /// </summary>
        void SetCrossHairCursor(bool value);

        /// <summary>
        /// The symbol scaling factor is a double with no range in the signature, so a zero or
        /// negative factor must be caught by the code that applies it.
        /// </summary>
        double GetKnittingElementSymbolsScaling();

        void SetKnittingElementSymbolsScaling(double value);

        string GetViewModelDataNewKnittingElementSerialize();

        void SetViewModelDataNewKnittingElementSerialize(string value);

        #endregion

        #region Ui Settings

        #region Ui Settings Layout

        /// <summary>
        /// Layout strings exist for five windows: the pattern, knitting element, shape, shape
        /// grading and recolor pattern windows each have a LastLayout value, but only the first
        /// four have UserDefinedSettings1 and UserDefinedSettings2, matching the position slots
        /// above.
        /// </summary>
        string GetLastLayoutSettingsMainWindowPattern();

        void SetLastLayoutSettingsMainWindowPattern(string value);

        string GetLastLayoutSettingsMainWindowKnittingElement();

        void SetLastLayoutSettingsMainWindowKnittingElement(string value);

        string GetLastLayoutSettingsMainWindowShape();

        void SetLastLayoutSettingsMainWindowShape(string value);

        string GetLastLayoutSettingsMainWindowShapeGrading();

        void SetLastLayoutSettingsMainWindowShapeGrading(string value);

        string GetUserDefinedSettings1MainWindowPattern();

        void SetUserDefinedSettings1MainWindowPattern(string value);

        string GetUserDefinedSettings1MainWindowKnittingElement();

        void SetUserDefinedSettings1MainWindowKnittingElement(string value);

        string GetUserDefinedSettings1MainWindowShape();

        void SetUserDefinedSettings1MainWindowShape(string value);

        string GetUserDefinedSettings1MainWindowShapeGrading();

        void SetUserDefinedSettings1MainWindowShapeGrading(string value);

        string GetUserDefinedSettings2MainWindowPattern();

        void SetUserDefinedSettings2MainWindowPattern(string value);

        string GetUserDefinedSettings2MainWindowKnittingElement();

        void SetUserDefinedSettings2MainWindowKnittingElement(string value);

        string GetUserDefinedSettings2MainWindowShape();

        void SetUserDefinedSettings2MainWindowShape(string value);

        string GetUserDefinedSettings2MainWindowShapeGrading();

        void SetUserDefinedSettings2MainWindowShapeGrading(string value);

        string GetLastLayoutSettingsMainWindowRecolorPattern();

        void SetLastLayoutSettingsMainWindowRecolorPattern(string value);
        #endregion

        #region SymbolView UiSettings

        bool GetLastSymbolViewToolTipStatus();

        void SetLastSymbolViewToolTipStatus(bool value);

        bool GetLastSymbolViewControlAreaToolTipStatus();

        void SetLastSymbolViewControlAreaToolTipStatus(bool value);
        #endregion

        #region ConfigurationView UiSettings

        /// <summary>
        /// There are eight configuration view page strings, two of them for the comb clamp page;
        /// each is read and written on its own, so restoring the comb clamp page needs both of its
        /// values.
        /// </summary>
        string GetUiSettingsConfigurationViewCombClampPage();

        void SetUiSettingsConfigurationViewCombClampPage(string value);

        string GetUiSettingsConfigurationViewCombClampPage2();

        void SetUiSettingsConfigurationViewCombClampPage2(string value);

        string GetUiSettingsConfigurationViewFurtherPage();

        void SetUiSettingsConfigurationViewFurtherPage(string value);

        string GetUiSettingsConfigurationViewIntarsiaPage();

        void SetUiSettingsConfigurationViewIntarsiaPage(string value);

        string GetUiSettingsConfigurationViewJacquardPage();

        void SetUiSettingsConfigurationViewJacquardPage(string value);

        string GetUiSettingsConfigurationViewKnittingAreaPage();

        void SetUiSettingsConfigurationViewKnittingAreaPage(string value);

        string GetUiSettingsConfigurationViewOptimizationPage();

        void SetUiSettingsConfigurationViewOptimizationPage(string value);

        string GetUiSettingsConfigurationViewSintralPage();

        void SetUiSettingsConfigurationViewSintralPage(string value);
        #endregion

        string GetSymbolViewUserDefinedViewModeCombinations();

        void SetSymbolViewUserDefinedViewModeCombinations(string value);

        #region MachineConfiguration UiSettings

        /// <summary>
        /// The machine configuration page and its machine selection dialog keep separate strings.
        /// </summary>
        string GetUiSettingsMachineConfigurationPage();

        void SetUiSettingsMachineConfigurationPage(string value);

        string GetUiSettingsMachineConfigurationMachineSelectionDialog();

        void SetUiSettingsMachineConfigurationMachineSelectionDialog(string value);

        #endregion

        #region Table UiSettings

        string GetTableUiSettings();

        void SetTableUiSettings(string value);

        #endregion

        #region NewPatternDialog UiSettings

        /// <summary>
        /// Dialog heights are doubles, unlike the Int32Rect window positions, so they keep
        /// fractional values; the replace start and new region dialogs also store data strings in
        /// the pairs after the heights.
        /// </summary>
        double GetNewPatternDialogHeight();

        void SetNewPatternDialogHeight(double value);

        double GetReplaceStartDialogHeight();

        void SetReplaceStartDialogHeight(double value);

        double GetNewRegionDialogHeight();

        void SetNewRegionDialogHeight(double value);

        string GetViewModelDataReplaceStartSerialize();

        void SetViewModelDataReplaceStartSerialize(string value);

        string GetViewModelDataNewRegionSerialize();

        void SetViewModelDataNewRegionSerialize(string value);

        #endregion

        #endregion

        #region KeDragDrop

        /// <summary>
        /// Drop target ids are Guids but the source id is passed as a string despite its parameter
        /// name, so comparing a source with a target needs parsing or formatting on one side;
        /// Guid.Parse throws a FormatException for a string that is not a valid Guid.
        /// </summary>
        void SetTargetIdForDrop(Guid guid);

        Guid GetTargetIdForDrop();

        void SetSourceIdForDrop(string guid);

        string GetSourceIdForDrop();

        /// <summary>
        /// The updated knitting element id and the update flag are written by separate calls, so if
        /// the flag is meant to announce the id, the id has to be written before the flag is set.
        /// </summary>
        void SetUpdatedIdForKnittingElement(Guid guid);

        Guid GetUpdatedIdForKnittingElement();

        bool GetKnittingElementUpdateFlag();

        void SetKnittingElementUpdateFlag(bool flag);

        int GetPatternFancySelectedIndex();

        void SetPatternFancySelectedIndex(int index);

        bool GetPatternIsSecureKnitting();

        void SetPatternIsSecureKnitting(bool flag);
        #endregion

        #region Pattern Drawing Options

        /// <summary>
        /// There are twelve drawing tool option strings, one each for circle, delete needle, delete
        /// row, filling, insert needle, insert row, line, multi copy, pencil, polygon, rectangle
        /// and text.
        /// </summary>
        string GetDrawingCircleOption();

        void SetDrawingCircleOption(string value);

        string GetDrawingDeleteNeedleOption();

        void SetDrawingDeleteNeedleOption(string value);

        string GetDrawingDeleteRowOption();

        void SetDrawingDeleteRowOption(string value);

        string GetDrawingFillingOption();

        void SetDrawingFillingOption(string value);

        string GetDrawingInsertNeedleOption();

        void SetDrawingInsertNeedleOption(string value);

        string GetDrawingInsertRowOption();

        void SetDrawingInsertRowOption(string value);

        string GetDrawingLineOption();

        void SetDrawingLineOption(string value);

        string GetDrawingMultiCopyOption();

        void SetDrawingMultiCopyOption(string value);

        string GetDrawingPencilOption();

        void SetDrawingPencilOption(string value);

        string GetDrawingPolygonOption();

        void SetDrawingPolygonOption(string value);

        string GetDrawingRectangleOption();

        void SetDrawingRectangleOption(string value);

        string GetDrawingTextOption();

        void SetDrawingTextOption(string value);

        /// <summary>
        /// The measurement table keeps an int splitter position and four visibility flags, for
        /// group values, correction values, the difference column and the print-out column.
        /// </summary>
        int GetTableMasurementGridSplitterRelationPosition();

        void SetTableMasurementGridSplitterRelationPosition(int value);

        bool GetTableMasurementShowAllGroupValues();

        void SetTableMasurementShowAllGroupValues(bool value);

        bool GetTableMasurementShowCorrectionValues();

        void SetTableMasurementShowCorrectionValues(bool value);

        bool GetTableMeasurementShowDifferenceColumn();

        void SetTableMeasurementShowDifferenceColumn(bool value);

        bool GetTableMeasurementShowPrintOutColumn();

        void SetTableMeasurementShowPrintOutColumn(bool value);

        string GetKeDbDataChangedMessages();

        void SetKeDbDataChangedMessages(string value);
        #endregion

        #region DialogSwitchToAndBackToPattern

        string GetShapeToPatternLastMachine();

        void SetShapeToPatternLastMachine(string value);
        #endregion

        /// <summary>
        /// This pair's getter has no Get prefix, unlike the other getters, so it reads
        /// ClosePageAfterProjectLoad beside SetClosePageAfterProjectLoad.
        /// </summary>
        bool ClosePageAfterProjectLoad();

        void SetClosePageAfterProjectLoad(bool value);

        #region KeImport

        /// <summary>
        /// The first start page dialog keeps only a position, while the second keeps both a
        /// position and a window state.
        /// </summary>
        Int32Rect GetWindowPositionStartPageDialog();

        void SetWindowPositionStartPageDialog(Int32Rect value);

        Int32Rect GetWindowPositionStartPageTelrozoDialog();

        void SetWindowPositionStartPageTelrozoDialog(Int32Rect value);

        WindowState GetWindowStateStartPageTelrozoDialog();

        void SetWindowStateStartPageTelrozoDialog(WindowState value);

        /// <summary>
        /// Each remembered database folder is kept as a string and a Guid through separate calls,
        /// one pair for the pickup folder and one for the start folder; nothing here ties the two
        /// together, so a caller that changes a folder should set both.
        /// </summary>
        string GetLastDbFolderPickupAfterPressOffKe();

        void SetLastDbFolderPickupAfterPressOffKe(string value);

        Guid GetLastDbFolderPickupAfterPressOffKeGuid();

        void SetLastDbFolderPickupAfterPressOffKeGuid(Guid value);

        string GetLastDbFolderStartKe();

        void SetLastDbFolderStartKe(string value);

        Guid GetLastDbFolderStartKeGuid();

        void SetLastDbFolderStartKeGuid(Guid value);
        #endregion

        #region Use local Help
        bool GetUseLocalHelp();

        void SetUseLocalHelp(bool value);
        #endregion

        #region Printing dialog

        string GetPrintingLastSelectedSize();

        void SetPrintingLastSelectedSize(string value);

        string GetPrintingLastSelectedTableKind();

        void SetPrintingLastSelectedTableKind(string value);
        #endregion

        #region UiSettings for Sublines of Pattern Editor / Tables

        /// <summary>
        /// Each subline getter in this region has a matching setter, but most setters follow after
        /// the Jacquard, Order and ColorParameter pairs, so adding a subline means adding two
        /// declarations in places apart from each other.
        /// </summary>
        bool GetShowSubLinesCarriageSpeed();

        bool GetShowSubLinesColor();

        bool GetShowSubLinesCycles();

        bool GetShowSubLinesKnittingRangeType();

        bool GetShowSubLinesMeasurement();

        bool GetShowSubLinesMultiStepNarrowingDistance();

        bool GetShowSubLinesRackingCorrection();

        bool GetShowSubLinesRangeAttribute();

        bool GetShowSubLinesReclaiming();

        bool GetShowSubLinesRowRangeMark();

        bool GetShowSubLinesShapeLine();

        bool GetShowSubLinesShapeMark();

        bool GetShowSubLinesShapeSize();

        bool GetShowSubLinesSintralFunction();

        bool GetShowSubLinesSintralFunctionCall();

        bool GetShowSubLinesSintralPrint();

        bool GetShowSubLinesStitchDensity();

        bool GetShowSubLinesStitchLength();

        bool GetShowSubLinesStitchLengthSecond();

        bool GetShowSubLinesTakeDownAuxiliary();

        bool GetShowSubLinesTakeDownMain();

        bool GetShowSubLinesYarnCarrier();

        bool GetShowSubLinesYarnDefinition();

        bool GetShowSubLinesYci();

        bool GetShowSubLinesYdi();

        bool GetShowSubLinesYarn();

        void SetShowSubLinesJacquard(bool value);

        bool GetShowSubLinesJacquard();

        bool GetShowSubLinesOrder();

        void SetShowSubLinesOrder(bool value);

        bool GetShowSubLinesColorParameter();

        void SetShowSubLinesColorParameter(bool value);

        void SetShowSubLinesCarriageSpeed(bool value);

        void SetShowSubLinesColor(bool value);

        void SetShowSubLinesCycles(bool value);

        void SetShowSubLinesKnittingRangeType(bool value);

        void SetShowSubLinesMeasurement(bool value);

        void SetShowSubLinesMultiStepNarrowingDistance(bool value);

        void SetShowSubLinesRackingCorrection(bool value);

        void SetShowSubLinesRangeAttribute(bool value);

        void SetShowSubLinesReclaiming(bool value);

        void SetShowSubLinesRowRangeMark(bool value);

        void SetShowSubLinesShapeLine(bool value);

        void SetShowSubLinesShapeMark(bool value);

        void SetShowSubLinesShapeSize(bool value);

        void SetShowSubLinesSintralFunction(bool value);

        void SetShowSubLinesSintralFunctionCall(bool value);

        void SetShowSubLinesSintralPrint(bool value);

        void SetShowSubLinesStitchDensity(bool value);

        void SetShowSubLinesStitchLength(bool value);

        void SetShowSubLinesStitchLengthSecond(bool value);

        void SetShowSubLinesTakeDownAuxiliary(bool value);

        void SetShowSubLinesTakeDownMain(bool value);

        void SetShowSubLinesYarnCarrier(bool value);

        void SetShowSubLinesYarnDefinition(bool value);

        void SetShowSubLinesYci(bool value);

        void SetShowSubLinesYdi(bool value);

        void SetShowSubLinesYarn(bool value);

        /// <summary>
        /// The shape line preview flag shares the subline region but is a separate pair with its
        /// own name pattern.
        /// </summary>
        void SetShapeLinePropertiesShowLinePreview(bool value);

        bool GetShapeLinePropertiesShowLinePreview();

        #endregion

        #region UiSettings for MeasurementTable

        /// <summary>
        /// These two flags choose what the printed measurement table includes: correction values
        /// and sublines.
        /// </summary>
        bool GetPrintingMeasurementTableWithCorrection();

        void SetPrintingMeasurementTableWithCorrection(bool value);

        bool GetPrintingMeasurementTableWithSublines();

        void SetPrintingMeasurementTableWithSublines(bool value);

        #endregion

        #region Printing configuration

        /// <summary>
        /// The four table print flags, for the measurement, stitch density, knitting range and yarn
        /// tables, are set independently, so any combination of them, including none, can be
        /// stored.
        /// </summary>
        bool GetPrintingMeasurementTable();

        void SetPrintingMeasurementTable(bool value);

        bool GetPrintingStitchDensityTable();

        void SetPrintingStitchDensityTable(bool value);

        bool GetPrintingKnittingRangeTable();

        void SetPrintingKnittingRangeTable(bool value);

        bool GetPrintingYarnTable();

        void SetPrintingYarnTable(bool value);

        string GetPrintingSelectedPaper();

        void SetPrintingSelectedPaper(string value);

        /// <summary>
        /// Paper orientation is a plain int, not an enum, so the meaning of each value is set by
        /// the code that writes and reads it, and the signature rejects no number.
        /// </summary>
        int GetPrintingSelectedPaperOrientation();

        void SetPrintingSelectedPaperOrientation(int value);

        string GetLastSequenceOutputFolder();

        void SetLastSequenceOutputFolder(string value);

        /// <summary>
        /// The last selected shape sizes for printing are one string, so the caller decides how
        /// several sizes are joined in it.
        /// </summary>
        string GetPrintingLastSelectedShapeSizes();

        void SetPrintingLastSelectedShapeSizes(string value);
        #endregion



        #region Auxiliary / SecureKnitting

        string GetShapeToPatternCombClampSettings();

        void SetShapeToPatternCombClampSettings(string value);

        #endregion

        #region Grading

        string GetGradingOptionsDialog();

        void SetGradingOptionsDialog(string value);
        #endregion

        #region Custom Printing Configuration

        /// <summary>
        /// Four custom printing dialogs each keep their own settings string; the tables dialog
        /// declares its setter before its getter.
        /// </summary>
        string GetPrintingUserDefinedFabricPiecesDialog();

        void SetPrintingUserDefinedFabricPiecesDialog(string value);

        string GetPrintingUserDeficydaNorDialog();

        void SetPrintingUserDeficydaNorDialog(string value);

        string GetPrintingUserDefinedShapeSizesDialog();

        void SetPrintingUserDefinedShapeSizesDialog(string value);

        void SetPrintingUserDefinedTablesDialog(string value);

        string GetPrintingUserDefinedTablesDialog();
        #endregion

        #region PatternEditorMenu

        #region PrintingPreview

        /// <summary>
        /// The preview, default and customer printing dialogs each keep a string, with the setter
        /// declared before the getter in each pair.
        /// </summary>
        void SetPrintingPreviewDialog(string value);

        string GetPrintingPreviewDialog();

        void SetPrintingDefaultDialog(string value);

        string GetPrintingDefaultDialog();

        void SetPrintingCustomerDialog(string value);

        string GetPrintingCustomerDialog();
        #endregion

        string GetRegionManagementDialog();

        void SetRegionManagementDialog(string value);

        #region Mirroring
        string GetMirroringDialog();

        void SetMirroringDialog(string value);
        #endregion

        #region Freeze
        /// <summary>
        /// The Freeze region holds the jacquard dialog settings and a separate jacquard config
        /// string, written by separate calls.
        /// </summary>
        string GetJacquardDialog();

        void SetJacquardDialog(string value);

        string GetJacquardDialogConfig();

        void SetJacquardDialogConfig(string value);
        #endregion


        #region Image to Pattern

        string GetImageToPatternElementDialog();
        void SetImageToPatternElementDialog(string value);

        /// <summary>
        /// The jacquard border setter's parameter name says its one string carries size, position
        /// and window state, and the plating border pair below uses the same parameter name.
        /// </summary>
        string GetJacquardBorderDialog();
        void SetJacquardBorderDialog(string sizePositionAndWindowsState);

        #endregion

        #region Yarn Plating Border

        string GetPlatingBorderDialog();
        void SetPlatingBorderDialog(string sizePositionAndWindowsState);

        #endregion

        #region Yarn

        bool GetIsWorkingWithYarn();
        void SetIsWorkingWithYarn(bool value);

        #endregion

        #endregion

        #region KeEditorMenu

        #region ControlData

        string GetControlDataSettings();

        void SetControlDataSettings(string value);
        #endregion

        #endregion

        #region Finding

        /// <summary>
        /// The knitting element tool window keeps a small-variant flag and a sort description for
        /// its main list, and another flag and sort description for its favourites list.
        /// </summary>
        bool GetKnittingElementToolWindowIsSmallVariant();

        void SetKnittingElementToolWindowIsSmallVariant(bool value);

        bool GetKnittingElementToolWindowFavoritIsSmallVariant();

        void SetKnittingElementToolWindowFavoritIsSmallVariant(bool value);

        string GetKnittingElementToolWindowSortDescription();

        void SetKnittingElementToolWindowSortDescription(string value);

        string GetKnittingElementToolWindowFavoritSortDescription();

        void SetKnittingElementToolWindowFavoritSortDescription(string value);
        #endregion

        #region ToolTip Configurations

        /// <summary>
        /// There are three tooltip configuration strings, for dot, minus and comma.
        /// </summary>
        string GetDotToolTipConfiguration();

        string GetMinusToolTipConfiguration();

        string GetCommaToolTipConfiguration();

        void SetDotToolTipConfiguration(string value);

        void SetMinusToolTipConfiguration(string value);

        void SetCommaToolTipConfiguration(string value);

        /// <summary>
        /// The current tooltip configuration type is a string rather than an enum, so its valid
        /// values are whatever the callers agree on.
        /// </summary>
        string GetCurrentToolTipConfiguratioType();

        void SetCurrentToolTipConfiguratioType(string value);

        #endregion ToolTip Configurations

        #region NewDialogHeight

        /// <summary>
        /// The pairs under this heading hold dialog positions as strings, not heights, for the
        /// shape element properties, fabric piece properties, new dimensioning and shape import
        /// dialogs.
        /// </summary>
        string GetShapeElementPropertiesDialogPosition();

        string GetFabricPiecePropertiesDialogPosition();

        string GetNewDimensioningDialogPosition();

        string GetImportSHPShapeDialogPosition();

        void SetShapeElementPropertiesDialogPosition(string position);

        void SetFabricPiecePropertiesDialogPosition(string position);

        void SetNewDimensioningDialogPosition(string position);

        void SetImportSHPShapeDialogPosition(string position);
        #endregion

        #region NewShapeSizeDialog
        /// <summary>
        /// The new shape size and new shape sizes dialogs keep separate values despite their
        /// near-identical names, and the remove and regrading dialogs have their own pairs.
        /// </summary>
        void SetNewShapeSizeDialogPosition(string position);

        void SetNewShapeSizesDialogPosition(string position);

        string GetNewShapeSizeDialogPosition();

        string GetNewShapeSizesDialogPosition();

        string GetShapeSizesRemoveDialogPosition();

        void SetShapeSizesRemoveDialogPosition(string getPositionSizeAndWindowsState);

        void SetRegradingSizeDialogPosition(string position);

        string GetRegradingSizeDialogPosition();

        #endregion NewShapeSizeDialog

        #region Print option dialogs
        /// <summary>
        /// The print option dialogs' window settings (see DialogBase.WindowSettings).
        /// </summary>
        string FabricPieceSelectionDialogSettings { get; set; }

        /// <summary>
        /// Unlike the rest of the interface, the print option dialog settings are read-write
        /// properties, so they are changed by assignment rather than through Set methods.
        /// </summary>
        string GraphicPrintOptionsDialogSettings { get; set; }

        string ShapeSizeSelectionDialogSettings { get; set; }

        string TablePrintOptionsDialogSettings { get; set; }
        #endregion Print option dialogs
    }
}
