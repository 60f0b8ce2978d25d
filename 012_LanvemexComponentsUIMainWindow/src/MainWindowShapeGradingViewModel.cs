/*
 * Serves as the main-window view model for the shape grading window. It builds the ribbon
 * commands, the dockable tool windows, and the new, open, save, print and export actions for one
 * shape. Init takes the shape from the global status's top-level data presenter and wraps it in
 * ShapeDataViewModel. Only after that does it register the tool window serialization names and
 * their show commands, so tool windows that read ShapeDataViewModel find it set. Each tool window
 * is built on the first read of its property: the Exist overrides only test the cached field,
 * while the Get overrides build the window on demand. Show commands reach the windows through
 * ToolWindowManagerService and toggle them, and the docking handlers keep ViewType and
 * GradingViewViewModel in step with the active grading document.
 */
using System.Windows.Data;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.ITelrozoViews;
using Lanvemex.Components.UI.MainWindow.Views;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.UI.TelrozoViews.Views;
using Lanvemex.Components.UI.UserControls;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using ActiproSoftware.Windows.Controls.Docking;
using System;
using System.IO;
using System.Windows;
using Lanvemex.Translation;
using Microsoft.WindowsAPICodePack.Dialogs;


namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Main-window view model for grading shapes. Its tool windows and most of its ribbon commands
    /// are built lazily on first read, cached in the fields below, and then reused;
    /// ExportShapeCommand is the exception and is built in the constructor.
    /// </summary>
    [HelpTopic(HelpTopicId.Window_MainWindowTELROZO)]
    public class MainWindowShapeGradingViewModel : MainWindowBaseViewModel
    {
        #region Fields
        /// <summary>
        /// Tool window caches. Each stays null until its property is first read. That null test is
        /// all the matching Exist override checks, so asking whether a window exists never builds
        /// it.
        /// </summary>
        private ToolWindowParameterTableKnittingRangeType toolWindowParameterTableKnittingRangeType;
        private ToolWindowParameterTableMeasurement toolWindowParameterTableMeasurement;
        private ToolWindowParameterTableStitchDensity toolWindowParameterTableStitchDensity;
        private ToolWindowPlatingColorsSelection toolWindowPlatingColorsSelection;
        private ToolWindowShapeLineProperties toolWindowShapeLineProperties;
        private ToolWindowShapeMarkProperties toolWindowShapeMarkProperties;
        private ToolWindowYarnConsumption toolWindowYarnConsumption;
        /// <summary>
        /// Ribbon command caches. Each getter fills its field once and returns the same instance
        /// afterwards, so the ribbon and the show-command map share one command per action.
        /// </summary>
        private ActionRibbonCommand showDebuggingTreeViewToolWindow;
        private ActionRibbonCommand showDescriptionCommand;
        private ActionRibbonCommand showGradingViewCommand;
        private ActionRibbonCommand showInformationCommand;
        private ActionRibbonCommand showMeasurementTableCommand;
        private ActionRibbonCommand showPlatingColorsSelectionCommand;
        private ActionRibbonCommand showShapeGradingLinkingViewCommand;
        private ActionRibbonCommand showShapeLinePropertiesCommand;
        private ActionRibbonCommand showShapeMarkPropertiesCommand;
        private ActionRibbonCommand showShapeMeasureKnittingKindCommand;
        private ActionRibbonCommand showShapeStitchDensityCommand;
        private ActionRibbonCommand showYarnConsumptionCommand;
        private ActionRibbonCommand newGradingShapeCommand;
        private ActionRibbonCommand openCommand;
        private ActionRibbonCommand saveCommand;
        private ActionRibbonCommand saveAsCommand;
        private ActionRibbonCommand printGradingShapeCommand;
        /// <summary>
        /// Filled by the first run of the debugging tree view command rather than by a property
        /// getter; later runs only toggle the existing window.
        /// </summary>
        private ToolWindowDebuggingTreeView toolWindowDebuggingTreeView;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Resolved from the dependency injection factory once, when the view model is constructed.
        /// The navigation commands and the debugging tree view read the selection service and the
        /// top-level data through it.
        /// </summary>
        private readonly IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

        /// <summary>
        /// Bestimmt den MainWindowType
        /// </summary>
        internal override MainWindowType MainWindowType { get; } = MainWindowType.ShapeGrading;


        /// <summary>
        /// Knitting range type table. On first read it builds the tool window, resolves a table
        /// controller, binds that controller to ShapeDataViewModel and registers the result.
        /// ShapeDataViewModel must therefore already have been set by Init before this property is
        /// first read.
        /// </summary>
        public ToolWindowParameterTableKnittingRangeType ToolWindowParameterTableKnittingRangeType
        {
            get
            {
                // everytime at first call
                if (toolWindowParameterTableKnittingRangeType == null)
                {
                    toolWindowParameterTableKnittingRangeType = new ToolWindowParameterTableKnittingRangeType(this);
                    var tableKnittingRangeController = DependencyInjectionFactory.GetInstance<ITableKnittingRangeController>();
                    // Init is called before View is read for InitToolWindow, so the hosted view
                    // comes from a controller that already knows the shape.
                    tableKnittingRangeController.Init(ShapeDataViewModel);
                    // The serialization name must match the key used in InitToolWindowCollection
                    // and InitToolWindowCollectionCommands. The small icon name comes from the Tag
                    // of the LanvemexCommands entry, cast to LanvemexCommandTag, and the title
                    // binds to a translation key.
                    InitToolWindow(toolWindowParameterTableKnittingRangeType,
                        "toolWindowShapeMeasureKnittingKindTable",
                        tableKnittingRangeController.View,
                        ((LanvemexCommandTag)LanvemexCommands.ShowShapeMeasureKnittingKind.Command.Tag).ImageNameSmall,
                        new Binding("Translation[Tables_ShapeMeasureKnittingKindTable_ToolwindowName]"));
                };
                return toolWindowParameterTableKnittingRangeType;
            }
        }

        /// <summary>
        /// Measurement table, built the same way as the knitting range type table: a controller
        /// bound to ShapeDataViewModel supplies the view directly, so reading this property creates
        /// the table view at once.
        /// </summary>
        public ToolWindowParameterTableMeasurement ToolWindowParameterTableMeasurement
        {
            get
            {
                // everytime at first call
                if (toolWindowParameterTableMeasurement == null)
                {
                    toolWindowParameterTableMeasurement = new ToolWindowParameterTableMeasurement(this);
                    var tableMeasurementController = DependencyInjectionFactory.GetInstance<ITableMeasurementController>();
                    tableMeasurementController.Init(ShapeDataViewModel);
                    InitToolWindow(toolWindowParameterTableMeasurement,
                        "toolWindowShapeMeasureTable",
                        tableMeasurementController.View,
                        ((LanvemexCommandTag)LanvemexCommands.ShowShapeMeasureTable.Command.Tag).ImageNameSmall,
                        new Binding("Translation[Tables_ShapeMeasureTable_ToolwindowName]"));
                };
                return toolWindowParameterTableMeasurement;
            }
        }

        /// <summary>
        /// Stitch density table. Unlike the two controller-based tables, its content is a delay
        /// host that is given the factory method itself, so the stitch density control is resolved
        /// only when the host asks for it. It uses the measure table command's small image key as
        /// its icon.
        /// </summary>
        public ToolWindowParameterTableStitchDensity ToolWindowParameterTableStitchDensity
        {
            get
            {
                // everytime at first call
                if (toolWindowParameterTableStitchDensity == null)
                {
                    toolWindowParameterTableStitchDensity = new ToolWindowParameterTableStitchDensity(this);
                    InitToolWindow(toolWindowParameterTableStitchDensity,
                        "toolWindowShapeStitchDensityTable",
                        new ToolWindowContentDelayHostControl(DependencyInjectionFactory.GetInstance<IStitchDensityTableControl>),
                        LanvemexCommands.ShowShapeMeasureTable.ImageSourceSmallKey,
                        new Binding("Translation[Tables_ShapeStitchDensityTable_ToolwindowName]"));
                };
                return toolWindowParameterTableStitchDensity;
            }
        }

        /// <summary>
        /// Plating colors selection, also hosted through a delay host, so the selection control is
        /// resolved from the factory only when its content is requested. The title binds to the
        /// PlatingColorTextColorTool translation.
        /// </summary>
        public ToolWindowPlatingColorsSelection ToolWindowPlatingColorsSelection
        {
            get
            {
                // everytime at first call
                if (toolWindowPlatingColorsSelection == null)
                {
                    toolWindowPlatingColorsSelection = new ToolWindowPlatingColorsSelection(this);
                    InitToolWindow(toolWindowPlatingColorsSelection,
                        "toolWindowPlatingColorsSelection",
                        new ToolWindowContentDelayHostControl(DependencyInjectionFactory.GetInstance<IPlatingColorSelectionControl>),
                        ((LanvemexCommandTag)LanvemexCommands.ShowTablePlatingColors.Command.Tag).ImageNameSmall,
                        new Binding("Translation[PlatingColorTextColorTool]"));
                };
                return toolWindowPlatingColorsSelection;
            }
        }

        /// <summary>
        /// Shape line properties. The controller is resolved and initialized at once and handed to
        /// the tool window, which starts at 1212 by 760. The view itself is read only later,
        /// through the delay host.
        /// </summary>
        public ToolWindowShapeLineProperties ToolWindowShapeLineProperties
        {
            get
            {
                // everytime at first call
                if (toolWindowShapeLineProperties == null)
                {
                    var shapeLinePropertiesController = DependencyInjectionFactory.GetInstance<IShapeLinePropertiesController>();
                    shapeLinePropertiesController.Init();
                    toolWindowShapeLineProperties = new ToolWindowShapeLineProperties(this, shapeLinePropertiesController);
                    toolWindowShapeLineProperties.InitSize = new System.Windows.Size(1212, 760);
                    // ToolWindowContentDelayHostControl ist ein UserControl welches im Konstruktor ShowShapeLinePropertiesControlDelegate als Init Subscriber bekommt
                    // Subscriber wird aufgerufen, sobald Property.View aufgerufen wird
                    var toolWindowContentDelayHostControl = new ToolWindowContentDelayHostControl(ShowShapeLinePropertiesControlDelegate);
                    // The title is a MultiBinding of five parts given to the
                    // AppendStringConverter. The two literal " - " parts sit between the
                    // translated title, the selected size's name and the controller's own Title,
                    // so a change in any bound part updates the caption.
                    var titleBinding = new MultiBinding { Converter = new CommonResources.Converter.AppendStringConverter() };
                    titleBinding.Bindings.Add(new Binding("Translation[ShapeLineProperties_Title]") { Source = this });
                    titleBinding.Bindings.Add(new Binding { Source = " - " });
                    // The path comes from Property.NameOf over the lambda and is resolved against
                    // this view model as Source, so it follows ShapeDataViewModel, then
                    // GradingDataViewModel, then the selected size.
                    titleBinding.Bindings.Add(new Binding(Property.NameOf(() => ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel.Name)) { Source = this });
                    titleBinding.Bindings.Add(new Binding { Source = " - " });
                    titleBinding.Bindings.Add(new Binding(Property.NameOf(() => shapeLinePropertiesController.Title)) { Source = shapeLinePropertiesController });

                    // The icon key is read through the ShowShapeLinePropertiesCommand property, so
                    // building this window also builds that command if it was not built yet.
                    InitToolWindow(toolWindowShapeLineProperties,
                        "toolWindowShapeLinePropertiesControl",
                        toolWindowContentDelayHostControl,
                        ShowShapeLinePropertiesCommand.ImageSourceSmallKey,
                        titleBinding);
                    // A local function may be used above its declaration. This one closes over the
                    // controller resolved in this first call, so every later request for content
                    // reads that same controller's View.
                    object ShowShapeLinePropertiesControlDelegate() => shapeLinePropertiesController.View;
                };
                return toolWindowShapeLineProperties;
            }
        }

        /// <summary>
        /// Shape mark properties. The controller is resolved and passed to the tool window without
        /// an Init call here, and the window starts at 380 by 260. Its title binds directly to the
        /// controller's Title property.
        /// </summary>
        public ToolWindowShapeMarkProperties ToolWindowShapeMarkProperties
        {
            get
            {
                // everytime at first call
                if (toolWindowShapeMarkProperties == null)
                {
                    var shapeMarkPropertiesController = DependencyInjectionFactory.GetInstance<IShapeMarkPropertiesController>();
                    toolWindowShapeMarkProperties = new ToolWindowShapeMarkProperties(this, shapeMarkPropertiesController);
                    toolWindowShapeMarkProperties.InitSize = new System.Windows.Size(380, 260);
                    // ToolWindowContentDelayHostControl ist ein UserControl welches im Konstruktor Subscriber bekommt
                    // Subscriber wird aufgerufen, sobald Property.View aufgerufen wird
                    var toolWindowContentDelayHostControl = new ToolWindowContentDelayHostControl(ShowShapeMarkPropertiesControlDelegate);
                    InitToolWindow(toolWindowShapeMarkProperties,
                        "toolWindowShapeMarkPropertiesControl",
                        toolWindowContentDelayHostControl,
                        showShapeMarkPropertiesCommand.ImageSourceSmallKey,
                        new Binding(Property.NameOf(() => shapeMarkPropertiesController.Title)) { Source = shapeMarkPropertiesController });
                    object ShowShapeMarkPropertiesControlDelegate() => shapeMarkPropertiesController.View;
                };
                return toolWindowShapeMarkProperties;
            }
        }

        /// <summary>
        /// Yarn consumption. The controller is resolved now, but its Init is deferred into the
        /// delay-host lambda. This differs from the shape line properties window, whose controller
        /// is initialized as soon as the window is built.
        /// </summary>
        public ToolWindowYarnConsumption ToolWindowYarnConsumption
        {
            get
            {
                // everytime at first call
                if (toolWindowYarnConsumption == null)
                {
                    var controller = DependencyInjectionFactory.GetInstance<IYarnConsumptionController>();
                    toolWindowYarnConsumption = new ToolWindowYarnConsumption(this, controller);
                    InitToolWindow(toolWindowYarnConsumption,
                        "toolWindowYarnConsumption",
                        new ToolWindowContentDelayHostControl(() =>
                        {
                            // Init runs right before View is returned. It therefore happens only
                            // when the host first asks for its content, not when the tool window
                            // is built.
                            controller.Init();
                            return controller.View;
                        }),
                        ((LanvemexCommandTag)LanvemexCommands.ShowTablePlatingColors.Command.Tag).ImageNameSmall,
                        new Binding("Translation[ToolWindow_YarnConsumption_ToolWindowName]"));
                };
                return toolWindowYarnConsumption;
            }
        }
        #endregion Properties

        #region Methods


        /// <summary>
        /// The Exist overrides test only the cached fields. Callers can ask whether a tool window
        /// was built without building it, which the CanExecute handlers rely on when they pass
        /// these tests as lambdas.
        /// </summary>
        public override bool ExistToolWindowParameterTableKnittingRangeType() =>
            toolWindowParameterTableKnittingRangeType != null;

        /// <summary>
        /// Measurement table: true only after ToolWindowParameterTableMeasurement has been read
        /// once.
        /// </summary>
        public override bool ExistToolWindowParameterTableMeasurement() =>
            toolWindowParameterTableMeasurement != null;

        /// <summary>
        /// Stitch density table: true only after ToolWindowParameterTableStitchDensity has been
        /// read once.
        /// </summary>
        public override bool ExistToolWindowParameterTableStitchDensity() =>
            toolWindowParameterTableStitchDensity != null;

        /// <summary>
        /// Plating colors selection: true only after its property has been read once.
        /// </summary>
        public override bool ExistToolWindowPlatingColorsSelection() => 
            toolWindowPlatingColorsSelection != null;

        /// <summary>
        /// Shape line properties: true only after its property has been read once.
        /// </summary>
        public override bool ExistToolWindowShapeLineProperties() => 
            toolWindowShapeLineProperties != null;

        /// <summary>
        /// Shape mark properties: true only after its property has been read once.
        /// </summary>
        public override bool ExistToolWindowShapeMarkProperties() => 
            toolWindowShapeMarkProperties != null;
        
        /// <summary>
        /// Yarn consumption: true only after its property has been read once.
        /// </summary>
        public override bool ExistToolWindowYarnConsumption() => 
            toolWindowYarnConsumption != null;

        /// <summary>
        /// The Get overrides go through the lazy properties, so the first call builds the tool
        /// window with all of its side effects (controller resolution, Init, InitToolWindow), and
        /// later calls return the cached one.
        /// </summary>
        public override IToolWindowParameterTableKnittingRangeType GetToolWindowParameterTableKnittingRangeType() =>
            ToolWindowParameterTableKnittingRangeType;

        public override IToolWindowParameterTableMeasurement GetToolWindowParameterTableMeasurement() => 
            ToolWindowParameterTableMeasurement;

        public override IToolWindowParameterTableStitchDensity GetToolWindowParameterTableStitchDensity() => 
            ToolWindowParameterTableStitchDensity;

        public override IToolWindowPlatingColorsSelection GetToolWindowPlatingColorsSelection() => 
            ToolWindowPlatingColorsSelection;

        public override IToolWindowShapeLineProperties GetToolWindowShapeLineProperties() => 
            ToolWindowShapeLineProperties;

        public override IToolWindowShapeMarkProperties GetToolWindowShapeMarkProperties() => 
            ToolWindowShapeMarkProperties;

        public override IToolWindowYarnConsumption GetToolWindowYarnConsumption() => 
            ToolWindowYarnConsumption;

        /// <summary>
        /// Adds this window's serialization names, each with a null value, before the base adds its
        /// own. Init calls it after ShapeDataViewModel is set, and does not call it at all when
        /// there is no top-level shape.
        /// </summary>
        protected override void InitToolWindowCollection()
        {
            // ToolDocument
            ToolWindowsSerializationName.Add("toolWindowShapes", null);
            // ToolDocument Tables 
            ToolWindowsSerializationName.Add("toolWindowShapeMeasureTable", null);
            // The table names here match the names passed to InitToolWindow by the three table
            // properties above.
            ToolWindowsSerializationName.Add("toolWindowShapeStitchDensityTable", null);
            ToolWindowsSerializationName.Add("toolWindowShapeMeasureKnittingKindTable", null);
            //ToolDocument HWMarking
            ToolWindowsSerializationName.Add("toolWindowGradingShapeListControl", null);
            // Shape line properties, shape mark properties, plating colors and yarn consumption
            // follow, matching the names used when those windows are built.
            ToolWindowsSerializationName.Add("toolWindowShapeLinePropertiesControl", null);
            ToolWindowsSerializationName.Add("toolWindowShapeMarkPropertiesControl", null);
            ToolWindowsSerializationName.Add("toolWindowPlatingColorsSelection", null);
            ToolWindowsSerializationName.Add("toolWindowYarnConsumption", null);

            // The base runs last, once this window's entries are in place.
            base.InitToolWindowCollection();
        }

        /// <summary>
        /// Pairs each serialization name with the command that toggles its window.
        /// toolWindowGradingShapeListControl has a serialization name in InitToolWindowCollection
        /// but no entry here.
        /// </summary>
        protected override void InitToolWindowCollectionCommands()
        {
            // ToolDocument
            ToolWindowsShowCommands.Add("toolWindowShapes", ShowShapesCommand);
            // ToolDocument Tables
            ToolWindowsShowCommands.Add("toolWindowShapeMeasureTable", ShowMeasurementTableCommand);
            // Reading the command properties here builds those commands if they were not built
            // yet.
            ToolWindowsShowCommands.Add("toolWindowShapeStitchDensityTable", ShowShapeStitchDensityCommand);
            ToolWindowsShowCommands.Add("toolWindowShapeMeasureKnittingKindTable", ShowShapeMeasureKnittingKindCommand);
            // TooDocument HW_Marking        			
            ToolWindowsShowCommands.Add("toolWindowShapeLinePropertiesControl", ShowShapeLinePropertiesCommand);
            // The shape mark, plating colors and yarn consumption windows map to their show
            // commands, keyed by the same strings as in InitToolWindowCollection.
            ToolWindowsShowCommands.Add("toolWindowShapeMarkPropertiesControl", ShowShapeMarkPropertiesCommand);
            ToolWindowsShowCommands.Add("toolWindowPlatingColorsSelection", ShowPlatingColorsSelectionCommand);
            ToolWindowsShowCommands.Add("toolWindowYarnConsumption", ShowYarnConsumptionCommand);
            
            // As in InitToolWindowCollection, the base adds its own entries after this window's.
            base.InitToolWindowCollectionCommands();
        }
        #endregion Methods
        #region Commands
        /// <summary>
        /// The navigation commands are not cached here. Each read fetches the current command from
        /// the global status's selection service.
        /// </summary>
        public ActionRibbonCommand NavigateBackwardCommand => globalStatus.TelrozoSelectionService.NavigateBackwardCommand;

        public ActionRibbonCommand NavigateForwardCommand => globalStatus.TelrozoSelectionService.NavigateForwardCommand;

        public ActionRibbonCommand NavigateMirroredCommand => globalStatus.TelrozoSelectionService.NavigateMirroredCommand;

        /// <summary>
        /// Debugging command. It has no LanvemexCommands entry, so its text is set directly through
        /// TranslatedText rather than through a translation key.
        /// </summary>
        public ActionRibbonCommand ShowDebuggingTreeViewToolWindow
        {
            get
            {
                return showDebuggingTreeViewToolWindow ?? (showDebuggingTreeViewToolWindow = new ActionRibbonCommand(OnShowDebuggingTreeViewToolWindowCommandExecute)
                {
                    TranslatedText = "DebuggingTreeView ToolWindow"
                });
            }
        }
        
        /// <summary>
        /// Created once with only a label translation key; executing it shows the description
        /// dialog.
        /// </summary>
        public ActionRibbonCommand ShowDescriptionCommand
        {
            get
            {
                return showDescriptionCommand
                       ?? (showDescriptionCommand = new ActionRibbonCommand(OnShowDescriptionCommandExecute) { LabelTranslationKey = "MainWindow_ShowDescription" });
            }
        }

        /// <summary>
        /// Paired with OnShowGradingViewCommandCanExecute, which also marks the ribbon button as
        /// checked while the active document is a grading view.
        /// </summary>
        public ActionRibbonCommand ShowGradingViewCommand
        {
            get
            {
                if (showGradingViewCommand == null)
                {
                    // The grading view command is created once. Its icons are rendered from vector
                    // graphics at 32 and 16 pixels; its label is the grading view's title.
                    showGradingViewCommand = new ActionRibbonCommand(OnShowGradingViewCommandExecute, OnShowGradingViewCommandCanExecute) {
                        LabelTranslationKey = "ShapeMeasureView",
                        ImageSourceLarge = ImageLibrary.LoadVectorGraphic("FormularShapeView32").CreateBitmap(32, 32),
                        ImageSourceSmall = ImageLibrary.LoadVectorGraphic("FormularShapeView16").CreateBitmap(16, 16)
                    };
                }
                return showGradingViewCommand;
            }
        }

        /// <summary>
        /// Created once with only a label translation key; executing it shows the properties
        /// dialog.
        /// </summary>
        public ActionRibbonCommand ShowInformationCommand
        {
            get
            {
                return showInformationCommand
                       ?? (showInformationCommand = new ActionRibbonCommand(OnShowInformationCommandExecute) { LabelTranslationKey = "MainWindow_ShowInformation" });
            }
        }

        /// <summary>
        /// Get-only and assigned in the constructor, unlike the lazily built commands around it.
        /// </summary>
        public ActionRibbonCommand ExportShapeCommand { get; }

        /// <summary>
        /// Each run resolves a fresh export dialog, hands it the current ShapeData and shows it
        /// modally over the application's main window.
        /// </summary>
        private void OnExportShapeCommandExecute()
        {
            var shapeExportDialog = DependencyInjectionFactory.GetInstance<IShapeExportDialog>();
            shapeExportDialog.Init(ShapeDataViewModel.ShapeData);
            shapeExportDialog.DoModal(System.Windows.Application.Current.MainWindow);
        }

        /// <summary>
        /// Starts the program on a new grading shape, as the start page does.
        /// </summary>
        public ActionRibbonCommand NewGradingShapeCommand
        {
            get
            {
                if (newGradingShapeCommand == null)
                {
                    // The argument is a dash followed by the newgradingshape start option, passed
                    // to ProcessStarter.StartLanvemexApp.
                    newGradingShapeCommand = new ActionRibbonCommand(() => ProcessStarter.StartLanvemexApp("-" + StartOptions.newgradingshape));
                    // The action is fixed first; the LanvemexCommands entry then supplies the rest
                    // of the command's setup, and the same two-step pattern is used for the
                    // commands below.
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.NewGradingShape, newGradingShapeCommand);
                }
                return newGradingShapeCommand;
            }
        }

        /// <summary>
        /// Opens the file the user picks, as the start page does: the program starts on it and its
        /// controller opens it.
        /// </summary>
        public ActionRibbonCommand OpenCommand
        {
            get
            {
                if (openCommand == null)
                {
                    // The file open dialog is resolved from the factory on each execution, not
                    // once when the command is built.
                    openCommand = new ActionRibbonCommand(() => DependencyInjectionFactory.GetInstance<IFileOpenDialog>().DoFileOpen(Application.Current.MainWindow));
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.Open, openCommand);
                }
                return openCommand;
            }
        }

        public ActionRibbonCommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    // Save goes through OnSaveCommandExecute, which may fall back to Save As.
                    saveCommand = new ActionRibbonCommand(OnSaveCommandExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.Save, saveCommand);
                }
                return saveCommand;
            }
        }

        public ActionRibbonCommand SaveAsCommand
        {
            get
            {
                if (saveAsCommand == null)
                {
                    // Save As always shows the file dialog, even when the shape already has a file
                    // path.
                    saveAsCommand = new ActionRibbonCommand(OnSaveAsCommandExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.SaveAs, saveAsCommand);
                }
                return saveAsCommand;
            }
        }

        /// <summary>
        /// Saves the shape to its file. A shape that no file holds yet (a new one, or one imported
        /// as "noname") is saved under a name the user picks.
        /// </summary>
        private void OnSaveCommandExecute()
        {
            // The shape is read from ShapeDataViewModel, so Init must have set it before saving.
            var shapeData = ShapeDataViewModel.ShapeData;
            // A null path is treated as empty, and an empty path is not rooted. For example, null
            // or "noname" leads to Save As, while a full drive path such as C:\shapes\a.telrozo is
            // saved in place.
            if (!Path.IsPathRooted(shapeData.MetaData.FilePath ?? string.Empty))
            {
                OnSaveAsCommandExecute();
            }
            else
            {
                SaveShapeFile(shapeData.MetaData.FilePath);
            }
        }

        /// <summary>
        /// Saves the shape to a .telrozo file the user picks, which then holds it.
        /// </summary>
        private void OnSaveAsCommandExecute()
        {
            // A new save dialog is built each time, with a single translated filter for .telrozo
            // files.
            var dialog = new CommonSaveFileDialog();
            dialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Dialogs_FileOpenDialog_FileDialogFilterShapes"].ToString(), ".telrozo"));
            // The dialog appends the default extension when the chosen name has none, so a name
            // typed as "b" becomes b.telrozo.
            dialog.DefaultExtension = ".telrozo";
            // The start folder is the last directory shared through the inter-process data.
            dialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
            // Only Cancel stops here; any other result carries on to the save.
            if (dialog.ShowDialog(Application.Current.MainWindow) == CommonFileDialogResult.Cancel)
            {
                return;
            }

            // The last directory is stored before the write, so it changes even if the save then
            // fails. For example, picking D:\work\b.telrozo stores D:\work.
            DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastDirectory(Path.GetDirectoryName(dialog.FileName));
            // FilePath is updated only when the write succeeded, so a failed Save As leaves the
            // earlier path, and the next Save behaves as before.
            if (SaveShapeFile(dialog.FileName))
            {
                ShapeDataViewModel.ShapeData.MetaData.FilePath = dialog.FileName;
            }
        }

        /// <summary>
        /// Writes the shape as the shape service writes a shape file; a failed write is told to the user.
        /// </summary>
        private bool SaveShapeFile(string fileName)
        {
            // SaveFile reports success as a bool. On success no message is shown and the caller
            // decides what else to update.
            if (ShapeDataViewModel.ShapeData.SaveFile(fileName))
            {
                return true;
            }

            // On failure a translated error box is shown, and false is returned so that Save As
            // keeps the old path.
            LanvemexMessageBox.Show(TranslationManager.Translation["ComponentControls_MsgBox_ErrorSaveShapeFile"].ToString(),
                                    TranslationManager.Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            return false;
        }

        /// <summary>
        /// Prints the current grading shape: the print preview dialog, whose print settings take the
        /// shape of the global status.
        /// </summary>
        public ActionRibbonCommand PrintGradingShapeCommand
        {
            get
            {
                if (printGradingShapeCommand == null)
                {
                    // Executed through OnPrintGradingShapeCommandExecute, which opens the print
                    // preview.
                    printGradingShapeCommand = new ActionRibbonCommand(OnPrintGradingShapeCommandExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.PrintGradingShape, printGradingShapeCommand);
                }
                return printGradingShapeCommand;
            }
        }

        /// <summary>
        /// Each run resolves a print preview dialog and shows it modally. Cleanup is called only
        /// after the dialog closes.
        /// </summary>
        private void OnPrintGradingShapeCommandExecute()
        {
            var printPreviewDialog = DependencyInjectionFactory.GetInstance<IPrintPreviewDialog>();
            printPreviewDialog.DoModal(System.Windows.Application.Current.MainWindow);
            printPreviewDialog.Cleanup();
        }

        /// <summary>
        /// Toggles the measurement table. Its CanExecute is routed through
        /// HandleToolWindowCanExecute, like the other tool window commands below.
        /// </summary>
        public ActionRibbonCommand ShowMeasurementTableCommand
        {
            get
            {
                if (showMeasurementTableCommand == null)
                {
                    // The execute handler is named OnShowMeasureTableCommandExecte and is
                    // referenced by that name.
                    showMeasurementTableCommand = new ActionRibbonCommand(OnShowMeasureTableCommandExecte, OnShowMeasureTableCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeMeasureTable, showMeasurementTableCommand);
                }
                return showMeasurementTableCommand;
            }
        }

        public ActionRibbonCommand ShowPlatingColorsSelectionCommand
        {
            get
            {
                if (showPlatingColorsSelectionCommand == null)
                {
                    // Toggles the plating colors selection window through the tool window manager
                    // service.
                    showPlatingColorsSelectionCommand =
                        new ActionRibbonCommand(OnShowPlatingColorsSelectionCommandExecute, OnShowPlatingColorsSelectionCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTablePlatingColors, showPlatingColorsSelectionCommand);
                }
                return showPlatingColorsSelectionCommand;
            }
        }

        public ActionRibbonCommand ShowShapeGradingLinkingViewCommand
        {
            get
            {
                if (showShapeGradingLinkingViewCommand == null)
                {
                    // Uses the same execute and CanExecute logic as the grading view command,
                    // under a different LanvemexCommands entry.
                    showShapeGradingLinkingViewCommand = new ActionRibbonCommand(OnShowShapeGradingLinkingViewCommandExecute, OnShowShapeGradingLinkingViewCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShapeMeasureLinkingView, showShapeGradingLinkingViewCommand);
                }
                return showShapeGradingLinkingViewCommand;
            }
        }

        public ActionRibbonCommand ShowShapeLinePropertiesCommand
        {
            get
            {
                // at first call
                if (showShapeLinePropertiesCommand == null)
                {
                    // Toggles the shape line properties window; its icon key is also read when
                    // that window and the debugging tree view are built.
                    showShapeLinePropertiesCommand =
                        new ActionRibbonCommand(OnShowShapeLinePropertiesCommandExecute, OnShowShapeLinePropertiesCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeLineProperties, showShapeLinePropertiesCommand);
                };
                return showShapeLinePropertiesCommand;
            }
        }

        public ActionRibbonCommand ShowShapeMarkPropertiesCommand
        {
            get
            {
                if (showShapeMarkPropertiesCommand == null)
                {
                    showShapeMarkPropertiesCommand =
                        new ActionRibbonCommand(OnShowShapeMarkPropertiesCommandExecute, OnShowShapeMarkPropertiesCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeMarkProperties, showShapeMarkPropertiesCommand);
                    // The label key is set after the LanvemexCommands setup step, so it replaces
                    // any label key that step assigned.
                    showShapeMarkPropertiesCommand.LabelTranslationKey = "MarkingsTabTitle_ShapeEditor";
                }
                return showShapeMarkPropertiesCommand;
            }
        }
        public ActionRibbonCommand ShowShapeMeasureKnittingKindCommand
        {
            get
            {
                if (showShapeMeasureKnittingKindCommand == null)
                {
                    // Toggles the knitting range type table.
                    showShapeMeasureKnittingKindCommand = new ActionRibbonCommand(OnShowShapeMeasureKnittingKindCommandExecute, OnShowShapeMeasureKnittingKindCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeMeasureKnittingKind, showShapeMeasureKnittingKindCommand);
                }
                return showShapeMeasureKnittingKindCommand;
            }
        }

        public ActionRibbonCommand ShowShapeStitchDensityCommand
        {
            get
            {
                if (showShapeStitchDensityCommand == null)
                {
                    // Toggles the stitch density table.
                    showShapeStitchDensityCommand = new ActionRibbonCommand(OnShowShapeStitchDensityCommandExecute, OnShowShapeStitchDensityCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeMeasureStitchDensity, showShapeStitchDensityCommand);
                }
                return showShapeStitchDensityCommand;
            }
        }

        public ActionRibbonCommand ShowYarnConsumptionCommand
        {
            get
            {
                if (showYarnConsumptionCommand == null)
                {
                    // Toggles the yarn consumption window.
                    showYarnConsumptionCommand =
                        new ActionRibbonCommand(OnShowYarnConsumptionCommandExecute, OnShowYarnConsumptionCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowYarnConsumption, showYarnConsumptionCommand);
                }
                return showYarnConsumptionCommand;
            }
        }

        #endregion

        #region Command Methods
        /// <summary>
        /// The first run builds a controller bound to a shape data view model from the top-level
        /// presenter and wraps it in a 1212 by 760 tool window with an empty title binding. The
        /// cast is a direct one, so a presenter of another non-null type throws. Every run,
        /// including the first, then toggles the window.
        /// </summary>
        private void OnShowDebuggingTreeViewToolWindowCommandExecute()
        {
            if (toolWindowDebuggingTreeView == null)
            {
                var debuggingTreeViewController = DependencyInjectionFactory.GetInstance<IDebuggingTreeViewController>();
                // The shape data view model comes from the factory for the top-level presenter,
                // not from ShapeDataViewModel.
                var shapeDataViewModel = ViewModel.Factory.GetShapeDataViewModel((Data.PatternData.Shape.IShapeData)globalStatus.TopLevelDataPresenter);
                debuggingTreeViewController.Init(shapeDataViewModel);
                toolWindowDebuggingTreeView = new ToolWindowDebuggingTreeView(this, debuggingTreeViewController);
                toolWindowDebuggingTreeView.InitSize = new System.Windows.Size(1212, 760);
                var toolWindowContentDelayHostControl = new ToolWindowContentDelayHostControl(() => debuggingTreeViewController.View);
                InitToolWindow(toolWindowDebuggingTreeView,
                    "debuggingTreeViewController",
                    toolWindowContentDelayHostControl,
                    ShowShapeLinePropertiesCommand.ImageSourceSmallKey,
                    new Binding());
            }
            // Toggle runs after creation on the first call too, so a single click both builds and
            // toggles the window.
            toolWindowDebuggingTreeView.Toggle();
        }

        /// <summary>
        /// Each run resolves a fresh description dialog, shows it modally, and calls Cleanup after
        /// it closes.
        /// </summary>
        private void OnShowDescriptionCommandExecute()
        {
            var shapeGradingDescriptionDialog = DependencyInjectionFactory.GetInstance<IShapeGradingDescriptionDialog>();
            shapeGradingDescriptionDialog.DoModal(System.Windows.Application.Current.MainWindow);
            shapeGradingDescriptionDialog.Cleanup();
        }

        /// <summary>
        /// A parameter that is not checkable only gets true. A checkable one is marked checked
        /// exactly when an active document window shows a grading view, and is flagged as Handled.
        /// The method returns true in every case.
        /// </summary>
        private bool OnShowGradingViewCommandCanExecute(object obj)
        {
            var checkableParameter = obj as ICheckableCommandParameter;
            if (checkableParameter == null)
                return true;

            var documentWindow = ViewManager.CurrentActiveDocumentWindow;
            checkableParameter.IsChecked = documentWindow != null && documentWindow.View.ViewType == ViewType.GradingView;
            checkableParameter.Handled = true;
            return true;
        }

        /// <summary>
        /// Opens a grading view only when the top-level presenter is shape data; for anything else
        /// the `as` cast yields null and nothing happens.
        /// </summary>
        private void OnShowGradingViewCommandExecute()
        {
            var shapeData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as Data.PatternData.Shape.IShapeData;
            if (shapeData != null)
            {
                ApplicationService.ViewManagerService.OpenView(new OpenGradingViewParameter { ShapeData = shapeData });
            }
        }

        /// <summary>
        /// Each run resolves a fresh properties dialog, shows it modally, and calls Cleanup after
        /// it closes.
        /// </summary>
        private void OnShowInformationCommandExecute()
        {
            var shapeGradingPropertiesDialog = DependencyInjectionFactory.GetInstance<IShapeGradingPropertiesDialog>();
            shapeGradingPropertiesDialog.DoModal(System.Windows.Application.Current.MainWindow);
            shapeGradingPropertiesDialog.Cleanup();
        }

        /// <summary>
        /// Both checks are passed as lambdas, so neither runs until HandleToolWindowCanExecute
        /// calls it. This lets the Exist test be evaluated apart from the getter, which would build
        /// the window.
        /// </summary>
        private bool OnShowMeasureTableCommandCanExecute(object obj) =>
            HandleToolWindowCanExecute(obj,
                () => ToolWindowManagerService.ExistToolWindowParameterTableMeasurement(),
                () => ToolWindowManagerService.GetToolWindowParameterTableMeasurement());

        /// <summary>
        /// The null-conditional call skips Toggle when the manager service returns null.
        /// </summary>
        private void OnShowMeasureTableCommandExecte() =>
            ToolWindowManagerService.GetToolWindowParameterTableMeasurement()?.Toggle();

        private bool OnShowPlatingColorsSelectionCommandCanExecute(object obj) =>
            HandleToolWindowCanExecute(obj,
                () => ToolWindowManagerService.ExistToolWindowPlatingColorsSelection(),
                () => ToolWindowManagerService.GetToolWindowPlatingColorsSelection());

        private void OnShowPlatingColorsSelectionCommandExecute() =>
            ToolWindowManagerService.GetToolWindowPlatingColorsSelection()?.Toggle();

        /// <summary>
        /// Same check as for the grading view command: the linking view button is checked exactly
        /// when an active document window shows a grading view.
        /// </summary>
        private bool OnShowShapeGradingLinkingViewCommandCanExecute(object obj)
        {
            var checkableParameter = obj as ICheckableCommandParameter;
            if (checkableParameter == null)
                return true;

            // CurrentActiveDocumentWindow is read twice here. The null test guards the second
            // read, which is used to reach View.ViewType.
            checkableParameter.IsChecked = ViewManager.CurrentActiveDocumentWindow != null
                                           && ViewManager.CurrentActiveDocumentWindow.View.ViewType == ViewType.GradingView;
            checkableParameter.Handled = true;
            return true;
        }

        /// <summary>
        /// Opens the same grading view, with the same parameter, as
        /// OnShowGradingViewCommandExecute.
        /// </summary>
        private void OnShowShapeGradingLinkingViewCommandExecute()
        {
            var shapeData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as Data.PatternData.Shape.IShapeData;
            if (shapeData != null)
            {
                ApplicationService.ViewManagerService.OpenView(new OpenGradingViewParameter { ShapeData = shapeData });
            }
        }

        /// <summary>
        /// Existence test and getter for the shape line properties window, passed as lambdas in the
        /// same way as for the measurement table.
        /// </summary>
        private bool OnShowShapeLinePropertiesCommandCanExecute(object obj) =>
            HandleToolWindowCanExecute(obj,
                () => ToolWindowManagerService.ExistToolWindowShapeLineProperties(),
                () => ToolWindowManagerService.GetToolWindowShapeLineProperties());

        private void OnShowShapeLinePropertiesCommandExecute() =>
            ToolWindowManagerService.GetToolWindowShapeLineProperties()?.Toggle();

        /// <summary>
        /// Existence test and getter for the shape mark properties window.
        /// </summary>
        private bool OnShowShapeMarkPropertiesCommandCanExecute(object obj) =>
            HandleToolWindowCanExecute(obj,
                () => ToolWindowManagerService.ExistToolWindowShapeMarkProperties(),
                () => ToolWindowManagerService.GetToolWindowShapeMarkProperties());

        private void OnShowShapeMarkPropertiesCommandExecute() =>
            ToolWindowManagerService.GetToolWindowShapeMarkProperties()?.Toggle();

        /// <summary>
        /// Existence test and getter for the knitting range type table.
        /// </summary>
        private bool OnShowShapeMeasureKnittingKindCommandCanExecute(object obj) =>
            HandleToolWindowCanExecute(obj,
                () => ToolWindowManagerService.ExistToolWindowParameterTableKnittingRangeType(),
                () => ToolWindowManagerService.GetToolWindowParameterTableKnittingRangeType());

        private void OnShowShapeMeasureKnittingKindCommandExecute() =>
            ToolWindowManagerService.GetToolWindowParameterTableKnittingRangeType()?.Toggle();

        /// <summary>
        /// Existence test and getter for the stitch density table.
        /// </summary>
        private bool OnShowShapeStitchDensityCommandCanExecute(object obj) =>
            HandleToolWindowCanExecute(obj,
                () => ToolWindowManagerService.ExistToolWindowParameterTableStitchDensity(),
                () => ToolWindowManagerService.GetToolWindowParameterTableStitchDensity());

        private void OnShowShapeStitchDensityCommandExecute() =>
            ToolWindowManagerService.GetToolWindowParameterTableStitchDensity()?.Toggle();

        /// <summary>
        /// Existence test and getter for the yarn consumption window.
        /// </summary>
        private bool OnShowYarnConsumptionCommandCanExecute(object obj) =>
            HandleToolWindowCanExecute(obj,
                () => ToolWindowManagerService.ExistToolWindowYarnConsumption(),
                () => ToolWindowManagerService.GetToolWindowYarnConsumption());

        private void OnShowYarnConsumptionCommandExecute() =>
            ToolWindowManagerService.GetToolWindowYarnConsumption()?.Toggle();
        #endregion Command Methods

        /// <summary>
        /// Cached controllers for ShapeGradingDescriptionControl and PropertiesControl; each is
        /// resolved and initialized on the first read of its control property.
        /// </summary>
        private IShapeGradingDescriptionController shapeGradingDescriptionController;
        private IShapeGradingPropertiesController shapeGradingPropertiesController;

        /// <summary>
        /// Subscribes this instance to the event aggregator and builds the export command at once,
        /// so ExportShapeCommand is never null after construction.
        /// </summary>
        public MainWindowShapeGradingViewModel()
        {
            EventAggregator.Subscribe(this);
            ExportShapeCommand = new ActionRibbonCommand(OnExportShapeCommandExecute)
            {
                LabelTranslationKey = "MainWindow_ExportShape_DFX"
            };
        }

        /// <summary>
        /// The flag lives in the inter-process data, not in this object, so each get reads it
        /// afresh from there.
        /// </summary>
        public bool IsWorkingWithYarn
        {
            get { return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetIsWorkingWithYarn(); }
            set
            {
                // An unchanged value returns early, so no message is published and no change
                // notification is raised.
                if (DependencyInjectionFactory.GetInstance<IInterProcessData>().GetIsWorkingWithYarn() == value)
                    return;

                DependencyInjectionFactory.GetInstance<IInterProcessData>().SetIsWorkingWithYarn(value);
                // The new value is stored first, then WorkingWithYarnChangedMessage is published,
                // then this property's change notification is raised.
                EventAggregator.Publish(new WorkingWithYarnChangedMessage { IsWorkingWithYarn = value }, propertyName: "IsWorkingWithYarn");
                OnAutoPropertyChanged();
            }

        }

        /// <summary>
        /// Built lazily. It stays null until IsPropertiesControlCreationAllowed is true, and once
        /// the controller exists it is returned whatever that flag says.
        /// </summary>
        public override System.Windows.Controls.UserControl PropertiesControl
        {
            get
            {
                if (shapeGradingPropertiesController == null && IsPropertiesControlCreationAllowed)
                {
                    shapeGradingPropertiesController = DependencyInjectionFactory.GetInstance<IShapeGradingPropertiesController>();
                    // The `as` cast passes null to the factory when the top-level presenter is not
                    // shape data.
                    shapeGradingPropertiesController.Init(ViewModel.Factory.GetShapeDataViewModel(DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as Data.PatternData.Shape.IShapeData));
                }
                // The result is null if the controller's view is not a UserControlBase.
                return shapeGradingPropertiesController?.View as UserControlBase;
            }
        }

        private GradingViewViewModel gradingViewViewModel;

        public GradingViewViewModel GradingViewViewModel
        {
            get
            {
                return gradingViewViewModel;
            }
            set
            {
                if (gradingViewViewModel != value)
                {
                    gradingViewViewModel = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Built on first read without any guard flag. The `as` cast yields null when the
        /// controller's view is not a UserControlBase.
        /// </summary>
        public System.Windows.Controls.UserControl ShapeGradingDescriptionControl
        {
            get
            {
                if (shapeGradingDescriptionController == null)
                {
                    shapeGradingDescriptionController = DependencyInjectionFactory.GetInstance<IShapeGradingDescriptionController>();
                    // As in PropertiesControl, a non-shape top-level presenter reaches the factory
                    // as null.
                    shapeGradingDescriptionController.Init(ViewModel.Factory.GetShapeDataViewModel(DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as Data.PatternData.Shape.IShapeData));
                }
                return (shapeGradingDescriptionController.View as UserControlBase);
            }
        }

        #region ViewType
        private ViewType viewType;

        /// <summary>
        /// Kept in step by the docking handlers below. The setter raises a change notification only
        /// when the value actually differs.
        /// </summary>
        public ViewType ViewType
        {
            get
            {
                return viewType;
            }
            set
            {
                if (viewType == value)
                    return;
                viewType = value;
                OnAutoPropertyChanged();
            }
        }
        #endregion ViewType

        #region MainWindow event handler methods
        /// <summary>
        /// The base handling runs first. Only document windows whose current active view is an
        /// IGradingView update ViewType and the grading view model; other windows leave both as
        /// they are.
        /// </summary>
        public override void DockSite_WindowActivated(object sender, DockingWindowEventArgs e)
        {
            base.DockSite_WindowActivated(sender, e);

            // Prüfen des neu aktivierten Dokuments
            if (e.Window is DocumentWindowBase)
            {
                var graphicalView = ViewManager.CurrentActiveView as IGradingView;
                if (graphicalView != null)
                {
                    ViewType = ViewManager.CurrentActiveView.ViewType;
                    // The grading view's own view model is taken once. Later activations keep it
                    // until a grading document closes.
                    if (GradingViewViewModel == null)
                    {
                        // If the view's DataContext is not a GradingViewViewModel the result is
                        // null, and the next activation simply tries again.
                        GradingViewViewModel = graphicalView.View.DataContext as GradingViewViewModel;
                    }
                }
            }
        }

        /// <summary>
        /// The base handling runs first, so the checks here see the view that is active after the
        /// close.
        /// </summary>
        public override void DockSite_WindowClosed(object sender, DockingWindowEventArgs e)
        {
            base.DockSite_WindowClosed(sender, e);
            // ViewType drops to None when the view that is now active is not a grading view.
            if (!(ViewManager.CurrentActiveView is IGradingView))
                ViewType = ViewType.None;

            // Closing a grading document clears the view model, so the next activation of a
            // grading view takes that view's own view model.
            if (e.Window is DocumentWindowGradingView)
            {
                GradingViewViewModel = null;
            }
        }
        #endregion MainWindow event handler methods

        #region Init
        /// <summary>
        /// Direct cast, so a non-shape presenter throws. A null presenter returns before anything
        /// is set, leaving ShapeDataViewModel unset and no tool windows registered.
        /// </summary>
        public void Init()
        {
            var tld = (Data.PatternData.Shape.IShapeData)DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter;
            if (tld == null)
                return;
            // Tables are taken from the shape itself, before its view model is built.
            Tables = tld.Tables;

            // Set before the tool window registration below, because the table properties bind
            // their controllers to it.
            ShapeDataViewModel = ViewModel.Factory.GetShapeDataViewModel(tld);

            // nach dem Laden des ShapeData wird die Umrechnung aller Shape-Punkte (double) in Int Punkte durchgeführt
            DependencyInjectionFactory.GetInstance<IShaping>().FileConversion(ShapeDataViewModel);
            // The transaction manager is reset only after the conversion has run, once the shape
            // is in its converted form.
            DependencyInjectionFactory.GetInstance<ITransactionManager>().Reset();


            // The serialization names are registered before the command map, so both collections
            // use the same set of keys.
            InitToolWindowCollection();
            InitToolWindowCollectionCommands();
        }
        #endregion Init

        #region ShapeDataViewModel

        /// <summary>
        /// Set by Init and also publicly settable. The table properties, the save path and the
        /// export command all read it, so it must be set before any of them is used.
        /// </summary>
        public IShapeDataViewModel ShapeDataViewModel { get; set; }

        #endregion ShapeDataViewModel

    }
}
