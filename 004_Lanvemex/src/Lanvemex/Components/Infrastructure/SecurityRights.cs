namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Classification of avaliable security rights.<br/>
  /// Every value means a different security right kind.
  /// </summary>
	public enum SecurityRights
	{
    #region debug options
    /// <summary>
    /// Debug message text may appear in output window
    /// </summary>
    DebugOutput,                            //  0
    /// <summary>
    /// These values are implicit, counted from DebugOutput = 0. The trailing numbers are plain
    /// comments that the compiler never checks. The obsolete member without a number still holds 7.
    /// Removing it would shift TeamSystem and every later right down by one, and any stored or
    /// compared number would then select a different right. Add new rights only at the end.
    /// </summary>
    ShowKnittingElementGuids,               //  1
    /// <summary>
    /// Like ShowKnittingElementGuids above, this right gets its value 2 only from its position.
    /// </summary>
    ShowTests,                              //  2

    /// <summary>
    /// Sets character string "?" in message boxes before every displayed resource text.
    /// </summary>
    ToggleVisualTextResources,              //  3
    /// <summary>
    /// Allows changing pattern attributes having intensity conflicts.
    /// </summary>
    DoNotCheckDensity,                      //  4
    /// <summary>
    /// Show debug option "Visualizer" status.
    /// </summary>
    VisualizerGlobalStatus,                 //  5
    /// <summary>
    /// Show all table keys while using parameter tables.
    /// </summary>
    ShowParameterTableKeys,                 //  6
    /// <summary>
    /// Show hint bar to drawing attributes panel in a symbol view
    /// </summary>
    [global::System.Obsolete("not supported anymore")]
    ShowDrawingAttributesPanelInSymbolView,
    #endregion debug options

    /// <summary>
    /// Allow features of team system
    /// </summary>
    TeamSystem,                             //  8

    /// <summary>
    /// Always show current help id
    /// </summary>
    ShowAlwaysHelpId,                       // 9
    /// <summary>
    /// Immediately show symbol view statusbar
    /// </summary>
    ShowDebugSymbolViewStatusbar,           // 10
    /// <summary>
    /// Show internal errors while using by tray icon menu commands.
    /// </summary>
    ShowTraceErrorsInTray,                  // 11
    /// <summary>
    /// Create attribute once if not available
    /// </summary>
    CreateAndSetTableItemIfNotExistent,     // 12
    /// <summary>
    /// Allow exceptions by process units using by direct knitting
    /// </summary>
    ThrowExceptionsOfProcessUnits,          // 13
    /// <summary>
    /// Show process unit type name in direct knitting context menu.
    /// </summary>
    ShowProcessUnitTypeName,                // 14

    /// <summary>
    /// Save knit explorer as firmware option text
    /// </summary>
    SaveKEAsFirmware,                       // 15

    /// <summary>
    /// Show Kw Y average
    /// </summary>
    Kw,                                     // 16
    
    /// <summary>
    /// Set selection rastering smaller than mesh points
    /// </summary>
    SelectableRastering,                    // 17
    /// <summary>
    /// Create dump files in graphic rendering
    /// </summary>
    RasterDumpFiles,                        // 18

    /// <summary>
    /// Write current process unit state after process
    /// </summary>
    WriteStatesAfterProcessUnits,           // 19

    /// <summary>
    /// Check for duplicates in CD and ND structure.
    /// </summary>
    CheckDuplicatesInCdandNd,               // 20

    /// <summary>
    /// Save pattern and absolute row expand state for allso next knitting
    /// </summary>
    SaveExpandedState,                      // 21

    /// <summary>
    /// Show row UID in calling object summary - grading row browser.
    /// </summary>
    ShowRowUid,                             // 22

    /// <summary>
    /// Invoke craft mode; granted by default (AccessSecurity).
    /// </summary>
    InvokeCraftMode,                        // 23
    AccessDeveloperMode,                    // 24
    AccessShowDevelopmentMessageBox,        // 25
    CanSeeColorwayPart,                     // 26
    CanSeeImagePart,                        // 27
    ColorWorksEditor,                       // 28
    CustomerAdministration,                 // 29
    DataPartEditImagesCatalogs,             // 30
    Developer,                              // 31
    DeveloperMode,                          // 32
    Development,                            // 33
    DmExpert,                               // 34
    EditRelease,                            // 35
    ExecuteCommands,                        // 36
    FullMode,                               // 37
    HardwareAdmin,                          // 38
    IdentifyIdent,                          // 39
    ItemKey,                                // 40
    KERepair,                               // 41
    KnittingElementEditAllKnittingElements, // 42
    MoFBpPatternKnittingWidth,              // 43
    MoFBpShowTechnicalBanksInKeDlg,         // 44
    MxccTableSecurityRight,                 // 45
    PersistentStorageWrite,                 // 46
    ResourceAdmin,                          // 47
    Service,                                // 48
    DownloadItem,                           // 49
    /// <summary>
    /// The plus edition (the row data reads it once).
    /// </summary>
    PlusEdition                             // 50
  }
}
