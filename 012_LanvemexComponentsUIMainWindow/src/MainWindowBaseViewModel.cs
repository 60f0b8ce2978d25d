/*
 * Acts as the base view model behind the main window: it owns the docking tool windows, the ribbon
 * commands that show and hide them, and a few application-wide message handlers. Most tool windows
 * are built lazily the first time their property getter runs; InitToolWindow names each one, sets
 * its content, image and title bindings, and adds it to BaseDockSite.ToolWindows, so BaseDockSite
 * must be assigned before any such getter is read. Ribbon commands reach the windows through
 * ToolWindowManagerService, whose can-execute handlers call an Exist method first and a Get method
 * only when the window already exists, so refreshing a check state never creates a window. The
 * name-keyed dictionaries link layout serialization names to show commands, and
 * RestoreToolWindowsLayout replays them with IsWindowsRearranging set so already open windows are
 * not toggled shut. Cleanup closes, cleans up and removes every docked tool window and all
 * document views before the base class cleans up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using ActiproSoftware.Windows.Themes;
using Microsoft.Win32;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.MainWindow.Views;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.UI.Views;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;
using DockingSR = ActiproSoftware.Products.Docking.SR;
using DockingSRName = ActiproSoftware.Products.Docking.SRName;
using RibbonSR = ActiproSoftware.Products.Ribbon.SR;
using RibbonSRName = ActiproSoftware.Products.Ribbon.SRName;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Abstract: each subclass reports its MainWindowType and may override the virtual Exist/Get
    /// pairs, whose base versions report no window, to supply windows that only that kind of main
    /// window owns. Beyond the view-model base, it consumes three event-aggregator message types
    /// and serves both as tool-window manager service and as the host passed into every tool window
    /// constructor.
    /// </summary>
    public abstract class MainWindowBaseViewModel : ViewModelBase,
        IEventAggregatorConsumer<CoinChangedMessage>,
        IEventAggregatorConsumer<OutputWindowMessage>,
        IEventAggregatorConsumer<ActivateHelpMessage>,
        IToolWindowManagerService,
        IToolWindowHost
    {
        #region Not resettable properties
        /// <summary>
        /// Holds the subscribers of IsModifiedPropertyChanged; the IsModified setter fires it with
        /// this object as sender and EventArgs.Empty, and only when the stored value really
        /// changes.
        /// </summary>
        readonly WeakEvent isModifiedPropertyChangedWeakEvent = new WeakEvent();
        /// <summary>
        /// Custom add and remove accessors forward every subscription to the WeakEvent field
        /// instead of using a compiler-generated delegate field, so subscribers are tracked only by
        /// that object.
        /// </summary>
        public event EventHandler IsModifiedPropertyChanged
        {
            add { isModifiedPropertyChangedWeakEvent.Add(value); }
            remove { isModifiedPropertyChangedWeakEvent.Remove(value); }
        }
        #endregion Not resettable properties

        #region Resettable properties

        internal abstract MainWindowType MainWindowType { get; }
        /// <summary>
        /// Set to true by RestoreToolWindowsLayout for the whole replay of saved show commands;
        /// ShowAndDockToolWindow reads it so that a window that is already open stays open during a
        /// restore instead of being closed by the toggle logic.
        /// </summary>
        public bool IsWindowsRearranging { get; set; }

        #region ToolWindows

        /// <summary>
        /// Collects the unique ids of the tool windows that a saved layout marked as selected.
        /// Every element named UIElement at any depth is inspected, elements without a
        /// SelectedWindowUniqueId attribute are skipped, and attribute values that are not valid
        /// GUIDs are dropped silently. Duplicate ids are kept. Example: two UIElement nodes, one
        /// with a valid GUID and one with the text "abc", leave exactly one entry in the list.
        /// </summary>
        public void InitSelectedToolWindowUids(string xmlData)
        {
            // The list is emptied before parsing, so each call replaces rather than extends the
            // previous selection; if XDocument.Parse then throws on malformed XML, the list is
            // left empty.
            selectedToolWindowUids.Clear();
            // Descendants takes a plain string name, which has no XML namespace, so UIElement
            // elements declared inside a namespace would not match and would contribute no ids.
            var attributes = System.Xml.Linq.XDocument.Parse(xmlData).Descendants("UIElement")
                .Select(attribute => attribute.Attribute("SelectedWindowUniqueId"))
                .Where(attribute => attribute != null);
            foreach (var attribute in attributes)
            {
                Guid guid;
                // Guid.TryParse accepts the usual GUID text formats (with or without braces or
                // hyphens); anything else is ignored instead of raising an exception.
                if (Guid.TryParse(attribute.Value, out guid))
                {
                    selectedToolWindowUids.Add(guid);
                }
            }
        }

        /// <summary>
        /// AsEnumerable hands out the list itself typed as IEnumerable, so callers see the current
        /// contents live; RestoreToolWindowsLayout walks it to activate the saved selection after
        /// the windows have been reopened.
        /// </summary>
        public IEnumerable<Guid> SelectedToolWindowUids
        {
            get { return selectedToolWindowUids.AsEnumerable(); }
        }

        /// <summary>
        /// Keys are the serialization names of the tool windows that take part in layout saving;
        /// InitToolWindowCollection fills them with null values, and Cleanup empties the
        /// dictionary.
        /// </summary>
        public IDictionary<string, ToolWindow> ToolWindowsSerializationName { get; } = new Dictionary<string, ToolWindow>();

        /// <summary>
        /// Maps a tool window's serialization name to the command that shows it; filled by
        /// InitToolWindowCollectionCommands and emptied by Cleanup.
        /// </summary>
        public IDictionary<string, ICommand> ToolWindowsShowCommands { get; } = new Dictionary<string, ICommand>();

        /// <summary>
        /// Name-to-command pairs that RestoreToolWindowsLayout executes one after another;
        /// ShowAndDockToolWindow also checks a window's Name here, and a name present here keeps
        /// the window from being floated at its initial size.
        /// </summary>
        public IDictionary<string, ICommand> DeserializationToolWindowsDictionary { get; } = new Dictionary<string, ICommand>();

        public ToolWindowDrawingOptions ToolWindowDrawingOptions
        {
            get { return null; }
        }

        /// <summary>
        /// Built on first read only: the window is created with this object as its host, registered
        /// through InitToolWindow, and cached in toolWindowFileReport, which
        /// ExistToolWindowFileReport tests without triggering creation.
        /// </summary>
        public ToolWindowFileReport ToolWindowFileReport
        {
            get
            {
                if (toolWindowFileReport == null)
                {
                    toolWindowFileReport = new ToolWindowFileReport(this);
                    // The import report control is not created here; the resolver is passed as a
                    // delegate to ToolWindowContentDelayHostControl, which decides when to call
                    // it. The name given here matches the key used in ToolWindowsSerializationName
                    // and ToolWindowsShowCommands, and the same binding feeds both title and
                    // tooltip.
                    InitToolWindow(
                        toolWindowFileReport,
                        "toolWindowFileReport",
                        new ToolWindowContentDelayHostControl(DependencyInjectionFactory.GetInstance<IImportReport>),
                        LanvemexCommands.ShowFileReport.ImageSourceSmallKey,
                        new Binding("Translation[ImportReport_ToolWindowTitle]"));
                }

                return toolWindowFileReport;
            }
        }

        public ToolWindowGlobalStatusMonitor ToolWindowGlobalStatusMonitor
        {
            get { return null; }
        }

        public ToolWindowKnittingElements ToolWindowKnittingElements
        {
            get { return null; }
        }

        public ToolWindowPatternElements ToolWindowPatternElements
        {
            get { return null; }
        }

        public ToolWindowKnittingElementSymbols ToolWindowKnittingElementSymbols
        {
            get { return null; }
        }

        public ToolWindowMultiSystemColors ToolWindowMultiSystemColors
        {
            get { return null; }
        }

        public ToolWindowNeedleActionSymbols ToolWindowNeedleActionSymbols
        {
            get { return null; }
        }

        /// <summary>
        /// Built on first read like the other lazy windows, but the output control is resolved
        /// immediately rather than through a delay host, so creating this window also creates its
        /// content.
        /// </summary>
        public ToolWindowOutput ToolWindowOutput
        {
            get
            {
                if (toolWindowOutput == null)
                {
                    toolWindowOutput = new ToolWindowOutput(this);
                    // The image key comes from the Tag of the ShowOutput command; the explicit
                    // cast throws if that Tag is not a LanvemexCommandTag.
                    InitToolWindow(toolWindowOutput,
                                   "toolWindowOutput",
                                   DependencyInjectionFactory.GetInstance<IOutputControl>(),
                                   ((LanvemexCommandTag) LanvemexCommands.ShowOutput.Command.Tag).ImageNameSmall,
                                   new Binding("Translation[Output_ToolWindowTitle]"));
                }

                return toolWindowOutput;
            }
        }

        public ToolWindowParameterTableCarriageSpeed ToolWindowParameterTableCarriageSpeed
        {
            get { return null; }
        }

        public ToolWindowParameterTableColor ToolWindowParameterTableColor
        {
            get { return null; }
        }

        public ToolWindowParameterTableRefCycles ToolWindowParameterTableRefCycles
        {
            get { return null; }
        }

        public IToolWindowParameterTableJacquard ToolWindowParameterTableJacquard
        {
            get { return null; }
        }

        public IToolWindowParameterTableOrder ToolWindowParameterTableOrder
        {
            get { return null; }
        }

        public ToolWindowParameterTableRackingCorrection ToolWindowParameterTableRackingCorrection
        {
            get { return null; }
        }

        public ToolWindowParameterTableReclaiming ToolWindowParameterTableReclaiming
        {
            get { return null; }
        }

        public ToolWindowParameterTableSintralFunctions ToolWindowParameterTableSintralFunctions
        {
            get { return null; }
        }

        public ToolWindowParameterTableSintralFunctionsCall ToolWindowParameterTableSintralFunctionsCall
        {
            get { return null; }
        }

        public ToolWindowParameterTableSintralPrint ToolWindowParameterTableSintralPrint
        {
            get { return null; }
        }

        public ToolWindowParameterTableStitchLength ToolWindowParameterTableStitchLength
        {
            get { return null; }
        }

        public ToolWindowParameterTableStitchLengthSecond ToolWindowParameterTableStitchLengthSecond
        {
            get { return null; }
        }

        public ToolWindowParameterTableTakeDownAuxiliary ToolWindowParameterTableTakeDownAuxiliary
        {
            get { return null; }
        }

        public ToolWindowParameterTableTakeDownMain ToolWindowParameterTableTakeDownMain
        {
            get { return null; }
        }

        public ToolWindowParameterTableYarnMeasureWheel ToolWindowParameterTableYarnMeasureWheel
        {
            get { return null; }
        }

        /// <summary>
        /// Lazily creates and registers the yarn-to-color assignment table window; its table
        /// control is resolved only when the delay host calls the given resolver.
        /// </summary>
        public ToolWindowParameterTableYarnToColorAssignment ToolWindowParameterTableYarnToColorAssignment
        {
            get
            {
                if (toolWindowParameterTableYarnToColorAssignment == null)
                {
                    toolWindowParameterTableYarnToColorAssignment = new ToolWindowParameterTableYarnToColorAssignment(this);
                    InitToolWindow(toolWindowParameterTableYarnToColorAssignment,
                                   "toolWindowParameterTableYarnToColorAssignment",
                                   new ToolWindowContentDelayHostControl(DependencyInjectionFactory.GetInstance<IYarnToColorAssignmentTableControl>),
                                   ((LanvemexCommandTag)LanvemexCommands.ShowTableYarnToColorAssignment.Command.Tag).ImageNameSmall,
                                   new Binding("Translation[Tables_YarnToColorAssignment_Title]"));
                }

                return toolWindowParameterTableYarnToColorAssignment;
            }
        }

        public ToolWindowParameterTableYci ToolWindowParameterTableYci
        {
            get { return null; }
        }

        public ToolWindowParameterTableYdi ToolWindowParameterTableYdi
        {
            get { return null; }
        }

        public ToolWindowParameterTableYpi ToolWindowParameterTableYpi
        {
            get { return null; }
        }

        public ToolWindowPatternColors ToolWindowPatternColors
        {
            get { return null; }
        }

        /// <summary>
        /// Lazily creates and registers the plating colors window; its content control is resolved
        /// through the delay host, and its title comes from the PlatingColorTextColorTool
        /// translation entry.
        /// </summary>
        public ToolWindowPlatingColors ToolWindowPlatingColors
        {
            get
            {
                if (toolWindowPlatingColors == null)
                {
                    toolWindowPlatingColors = new ToolWindowPlatingColors(this);
                    InitToolWindow(toolWindowPlatingColors,
                                   "toolWindowPlatingColors",
                                   new ToolWindowContentDelayHostControl(DependencyInjectionFactory.GetInstance<IPlatingColorControl>),
                                   ((LanvemexCommandTag) LanvemexCommands.ShowTablePlatingColors.Command.Tag).ImageNameSmall,
                                   new Binding("Translation[PlatingColorTextColorTool]"));
                }

                return toolWindowPlatingColors;
            }
        }

        public IToolWindowRegions ToolWindowRegions
        {
            get { return null; }
        }

        public ToolWindowShapeAttributeSymbols ToolWindowShapeAttributeSymbols
        {
            get { return null; }
        }

        public ToolWindowShapes ToolWindowShapes
        {
            get { return null; }
        }

        public ToolWindowTechnicalProcessingControl ToolWindowTechnicalProcessingControl
        {
            get { return null; }
        }

        /// <summary>
        /// Lazily creates and registers the help browser window; the help message handler and the
        /// help command both go through this getter, so either of them can trigger the window's
        /// creation.
        /// </summary>
        public ToolWindowWebBrowserControl ToolWindowWebBrowserControl
        {
            get
            {
                if (toolWindowWebBrowserControl == null)
                {
                    toolWindowWebBrowserControl = new ToolWindowWebBrowserControl(this);
                    // Reading ShowToolWindowHelpCommand here for its image key builds that command
                    // first if it does not exist yet.
                    InitToolWindow(toolWindowWebBrowserControl,
                                   "toolWindowWebBrowserControl",
                                   new ToolWindowContentDelayHostControl(DependencyInjectionFactory.GetInstance<IWebControl>),
                                   ShowToolWindowHelpCommand.ImageSourceSmallKey,
                                   new Binding("Translation[Help_ToolWindowTitle]"));
                }

                return toolWindowWebBrowserControl;
            }
        }

        public ToolWindowYarnCarrierEdition ToolWindowYarnCarrierEdition
        {
            get;
            set;
        }

        /// <summary>
        /// Lazily creates and registers the yarn definition window; its content factory builds the
        /// yarn table controller, initialises it with the table view model and returns the
        /// controller's view.
        /// </summary>
        public ToolWindowYarnDefinition ToolWindowYarnDefinition
        {
            get
            {
                if (toolWindowYarnDefinition == null)
                {
                    toolWindowYarnDefinition = new ToolWindowYarnDefinition(this);
                    // All steps inside the lambda run when the delay host invokes it, not when the
                    // window is created, so the table shown belongs to whatever top-level
                    // presenter the global status holds at that later moment.
                    ToolWindowContentDelayHostControl delayedToolWindowContent = new ToolWindowContentDelayHostControl(() =>
                        {
                            var tableYarn = DependencyInjectionFactory.GetInstance<ITableYarnController>();
                            // The cast uses as, so a top-level presenter that is not an
                            // ITableDataPresenter reaches the view-model factory as null.
                            var plotModel = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as ITableDataPresenter;
                            var tableYarnPresenterViewModel = ViewModel.Factory.GetTablePresenterViewModel(plotModel);
                            tableYarn.Init(tableYarnPresenterViewModel.TableYarnViewModel);
                            return tableYarn.View;
                        });
                    // Registered under "toolWindowYarnDefinitionControl", the same key that the
                    // serialization and show-command dictionaries use, so layout restore can find
                    // it.
                    InitToolWindow(toolWindowYarnDefinition,
                                   "toolWindowYarnDefinitionControl",
                                   delayedToolWindowContent,
                                   ((LanvemexCommandTag)LanvemexCommands.ShowShapeMeasureYarns.Command.Tag).ImageNameSmall,
                                   new Binding("Translation[Tables_YarnDefinition_Title]"));
                }

                return toolWindowYarnDefinition;
            }
        }

        /// <summary>
        /// Created on first access and kept for the object's lifetime; the BaseDockSite setter
        /// reaches it too, so assigning a dock site also creates the view manager.
        /// </summary>
        public ViewManager ViewManager
        {
            get { return viewManager ?? (viewManager = new ViewManager()); }
        }

        /// <summary>
        /// Toggles a tool window. A null window is ignored; an open window is closed unless a
        /// layout restore is running. Otherwise the window is opened, floated at initSize if the
        /// saved layout has no entry for its name and it is not floating already, and finally
        /// activated. Example: first show of a window named "toolWindowOutput" with no restored
        /// layout opens it, floats it at initSize and activates it; a second call closes it.
        /// </summary>
        public void ShowAndDockToolWindow(ToolWindow toolWindow, Size initSize)
        {
            if (toolWindow == null)
            {
                return;
            }

            // During a restore IsWindowsRearranging is true, so an already open window falls
            // through to Open and Activate instead of being closed.
            if (toolWindow.IsOpen && !IsWindowsRearranging)
            {
                toolWindow.Close();
                return;
            }

            toolWindow.Open();

            // Windows whose names appear in the deserialization dictionary keep the position that
            // the saved layout gives them; only windows without saved placement are floated.
            if (!DeserializationToolWindowsDictionary.ContainsKey(toolWindow.Name)
                && toolWindow.State != DockingWindowState.Floating)
            {
                toolWindow.Float(initSize);
            }

            // Activation comes last so that a floated window is already placed when it receives
            // focus.
            toolWindow.Activate();
        }

        public IToolWindowParameterTableJacquard GetToolWindowParameterTableJacquard()
        {
            return ToolWindowParameterTableJacquard;
        }

        /// <summary>
        /// The virtual Exist methods returning false and the virtual Get methods returning null are
        /// the base answers for windows this class does not build; subclasses that provide such a
        /// window override both members of the pair together.
        /// </summary>
        public virtual bool ExistToolWindowConfiguration()
        {
            return false;
        }

        public virtual bool ExistToolWindowMachineConfiguration()
        {
            return false;
        }

        public virtual bool ExistToolWindowParameterTableKnittingRangeType()
        {
            return false;
        }

        public virtual bool ExistToolWindowParameterTableMeasurement()
        {
            return false;
        }

        public virtual bool ExistToolWindowParameterTableStitchDensity()
        {
            return false;
        }

        public virtual bool ExistToolWindowParameterTableStitchLength()
        {
            return toolWindowParameterTableStitchLength != null;
        }

        public virtual bool ExistToolWindowShapeLineProperties()
        {
            return false;
        }

        public virtual bool ExistToolWindowShapeMarkProperties()
        {
            return false;
        }

        public virtual bool ExistToolWindowYarnCarrierEdition()
        {
            return false;
        }

        public virtual bool ExistToolWindowPlatingColorsSelection()
        {
            return false;
        }

        public virtual bool ExistToolWindowYarnConsumption()
        {
            return false;
        }

        public virtual IToolWindowConfiguration GetToolWindowConfiguration()
        {
            return null;
        }

        public virtual IToolWindowMachineConfiguration GetToolWindowMachineConfiguration()
        {
            return null;
        }

        public virtual IToolWindowParameterTableKnittingRangeType GetToolWindowParameterTableKnittingRangeType()
        {
            return null;
        }

        public virtual IToolWindowParameterTableMeasurement GetToolWindowParameterTableMeasurement()
        {
            return null;
        }

        public virtual IToolWindowParameterTableStitchDensity GetToolWindowParameterTableStitchDensity()
        {
            return null;
        }

        public virtual IToolWindowPatternElements GetToolWindowPatternElements()
        {
            return ToolWindowPatternElements;
        }

        public virtual IToolWindowShapeLineProperties GetToolWindowShapeLineProperties()
        {
            return null;
        }

        public virtual IToolWindowShapeMarkProperties GetToolWindowShapeMarkProperties()
        {
            return null;
        }

        public virtual IToolWindowShapes GetToolWindowShapes()
        {
            return ToolWindowShapes;
        }

        /// <summary>
        /// Each non-virtual Exist method only tests its backing field or dictionary, so it never
        /// creates a window, whereas the matching Get method may go through a lazy getter that
        /// creates and registers one. Can-execute handlers rely on this difference.
        /// </summary>
        public bool ExistToolWindowParameterTableOrder()
        {
            return toolWindowParameterTableOrder != null;
        }

        public bool ExistToolWindowFileReport()
        {
            return toolWindowFileReport != null;
        }

        public bool ExistToolWindowDrawingOptions()
        {
            return toolWindowDrawingOptions != null;
        }

        public bool ExistToolWindowGlobalStatusMonitor()
        {
            return toolWindowGlobalStatusMonitor != null;
        }

        public bool ExistToolWindowKnittingElementSymbols()
        {
            return toolWindowKnittingElementSymbols != null;
        }

        public bool ExistToolWindowKnittingElements()
        {
            return toolWindowKnittingElements != null;
        }

        public bool ExistToolWindowPatternElements()
        {
            return toolWindowPatternElements != null;
        }

        public bool ExistToolWindowMultiSystemColors()
        {
            return toolWindowMultiSystemColors != null;
        }

        public bool ExistToolWindowNeedleActionSymbols()
        {
            return toolWindowNeedleActionSymbols != null;
        }

        public bool ExistToolWindowOutput()
        {
            return toolWindowOutput != null;
        }

        public bool ExistToolWindowParameterTableCarriageSpeed()
        {
            return toolWindowParameterTableCarriageSpeed != null;
        }

        public bool ExistToolWindowParameterTableColor()
        {
            return toolWindowParameterTableColor != null;
        }

        public bool ExistToolWindowParameterTableRefCycles()
        {
            return toolWindowParameterTableRefCycles != null;
        }

        public bool ExistToolWindowParameterTableRackingCorrection()
        {
            return toolWindowParameterTableRackingCorrection != null;
        }

        /// <summary>
        /// Range attribute windows are kept per shape; the lookup uses the dictionary's key
        /// equality for ISingleShape, and a null shape makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public bool ExistToolWindowParameterTableRangeAttribute(ISingleShape singleShape)
        {
            return rangeAttributesToolWindows.ContainsKey(singleShape);
        }

        public bool ExistToolWindowParameterTableReclaiming()
        {
            return toolWindowParameterTableReclaiming != null;
        }

         public bool ExistToolWindowParameterTableYarnToColorAssignment()
        {
            return toolWindowParameterTableYarnToColorAssignment != null;
        }

        /// <summary>
        /// Row-range-mark windows are kept per knitting element; a null element makes ContainsKey
        /// throw ArgumentNullException.
        /// </summary>
        public bool ExistToolWindowParameterTableRowRangeMark(IKnittingElementData knittingElementData)
        {
            return rowRangeMarkToolWindows.ContainsKey(knittingElementData);
        }

        public bool ExistToolWindowParameterTableSintralFunctions()
        {
            return toolWindowParameterTableSintralFunctions != null;
        }

        public bool ExistToolWindowParameterTableSintralFunctionsCall()
        {
            return toolWindowParameterTableSintralFunctionsCall != null;
        }

        public bool ExistToolWindowParameterTableSintralPrint()
        {
            return toolWindowParameterTableSintralPrint != null;
        }

        public bool ExistToolWindowParameterTableStitchLengthSecond()
        {
            return toolWindowParameterTableStitchLengthSecond != null;
        }

        public bool ExistToolWindowParameterTableTakeDownAuxiliary()
        {
            return toolWindowParameterTableTakeDownAuxiliary != null;
        }

        public bool ExistToolWindowParameterTableTakeDownMain()
        {
            return toolWindowParameterTableTakeDownMain != null;
        }

        public bool ExistToolWindowParameterTableYarnMeasureWheel()
        {
            return toolWindowParameterTableYarnMeasureWheel != null;
        }

        public bool ExistToolWindowParameterTableYci()
        {
            return toolWindowParameterTableYci != null;
        }

        public bool ExistToolWindowParameterTableYdi()
        {
            return toolWindowParameterTableYdi != null;
        }

        public bool ExistToolWindowParameterTableYpi()
        {
            return toolWindowParameterTableYpi != null;
        }

        public bool ExistToolWindowPatternColors()
        {
            return toolWindowPatternColors != null;
        }

        public bool ExistToolWindowPlatingColors()
        {
            return toolWindowPlatingColors != null;
        }

        public bool ExistToolWindowRegions()
        {
            return toolWindowRegions != null;
        }

        public bool ExistToolWindowShapeAttributeSymbols()
        {
            return toolWindowShapeAttributeSymbols != null;
        }

        public bool ExistToolWindowShapes()
        {
            return toolWindowShapes != null;
        }

        public bool ExistToolWindowTechnicalProcessingControl()
        {
            return toolWindowTechnicalProcessingControl != null;
        }

        public bool ExistToolWindowWebBrowserControl()
        {
            return toolWindowWebBrowserControl != null;
        }

        public bool ExistToolWindowYarnDefinition()
        {
            return toolWindowYarnDefinition != null;
        }

        public bool ExistToolWindowParameterTableJacquard()
        {
            return toolWindowParameterTableJacquard != null;
        }

        public bool ExistToolWindowParameterTableJacquard(IPatternElementDataViewModel patternElementDataViewModel)
        {
            // The null check turns a null view model into false instead of letting ContainsKey
            // throw ArgumentNullException.
            return patternElementDataViewModel != null ? patternElementJacquardToolWindows.ContainsKey(patternElementDataViewModel) : false;
        }

        public bool ExistToolWindowShapeLineDetailsView()
        {
            return toolWindowShapeLinesDetailView != null;
        }

        public IToolWindowDrawingOptions GetToolWindowDrawingOptions()
        {
            return ToolWindowDrawingOptions;
        }

        /// <summary>
        /// Get methods of this form return the matching property; for the windows whose getter is
        /// lazy, the first call creates the window and adds it to BaseDockSite.
        /// </summary>
        public IToolWindowFileReport GetToolWindowFileReport()
        {
            return ToolWindowFileReport;
        }

        public IToolWindowGlobalStatusMonitor GetToolWindowGlobalStatusMonitor()
        {
            return ToolWindowGlobalStatusMonitor;
        }

        public IToolWindowKnittingElementSymbols GetToolWindowKnittingElementSymbols()
        {
            return ToolWindowKnittingElementSymbols;
        }

        public IToolWindowKnittingElements GetToolWindowKnittingElements()
        {
            return ToolWindowKnittingElements;
        }

        public IToolWindowMultiSystemColors GetToolWindowMultiSystemColors()
        {
            return ToolWindowMultiSystemColors;
        }

        public IToolWindowNeedleActionSymbols GetToolWindowNeedleActionSymbols()
        {
            return ToolWindowNeedleActionSymbols;
        }

        public IToolWindowOutput GetToolWindowOutput()
        {
            return ToolWindowOutput;
        }

        public IToolWindowParameterTableCarriageSpeed GetToolWindowParameterTableCarriageSpeed()
        {
            return ToolWindowParameterTableCarriageSpeed;
        }

        public IToolWindowParameterTableColor GetToolWindowParameterTableColor()
        {
            return ToolWindowParameterTableColor;
        }

        public IToolWindowParameterTableRefCycles GetToolWindowParameterTableRefCycles()
        {
            return ToolWindowParameterTableRefCycles;
        }

        public IToolWindowParameterTableRackingCorrection GetToolWindowParameterTableRackingCorrection()
        {
            return ToolWindowParameterTableRackingCorrection;
        }

         public IToolWindowParameterTableYarnToColorAssignment GetToolWindowParameterTableYarnToColorAssignment()
        {
            return ToolWindowParameterTableYarnToColorAssignment;
        }

        /// <summary>
        /// Returns the cached window for the shape if one exists. Otherwise it finds the
        /// single-shape view model that wraps this shape, builds a new window whose content is
        /// created on demand from that view model's range attribute table, registers it and caches
        /// it under the shape. If no wrapping view model is found, null is returned and nothing is
        /// cached, so a later call searches again.
        /// </summary>
        public IToolWindowParameterTableRangeAttribute GetToolWindowParameterTableRangeAttribute(ISingleShape singleShape)
        {
            if (ExistToolWindowParameterTableRangeAttribute(singleShape))
            {
                return rangeAttributesToolWindows[singleShape];
            }
            // The shape data view model comes from the view-model factory and is keyed by the
            // shape's ShapeData; its items are then scanned for the wrapper of this exact shape.
            IShapeDataViewModel shapeDataViewModel = ViewModel.Factory.GetShapeDataViewModel(singleShape.ShapeData);
            ISingleShapeViewModel singleShapeViewModel = null;
            foreach (var item in shapeDataViewModel.Items)
            {
                // FirstOrDefault stops at the first wrapper whose SingleShape equals the requested
                // shape, and the outer loop breaks as soon as any item yields one, so the first
                // match in item order wins.
                singleShapeViewModel = item.SingleShapeCollection.FirstOrDefault((itm) => itm.SingleShape == singleShape);
                if (singleShapeViewModel != null)
                {
                    break;
                }
            }

            if (singleShapeViewModel == null)
            {
                return null;
            }

            // The lambda captures the found view model; the controller is resolved and initialised
            // only when the delay host invokes it.
            var delayedToolWindowContent = new ToolWindowContentDelayHostControl(() =>
            {
                var rangeAttributeController = DependencyInjectionFactory.GetInstance<ITableRangeAttributeController>();
                rangeAttributeController.Init(singleShapeViewModel.TableRangeAttributeViewModel);
                return rangeAttributeController.View;
            });
            var rangeAttributeToolWindow = new ToolWindowParameterTableRangeAttribute(this);
            // All range attribute windows share the name "toolWindowRangeAttributeMark" and the
            // image key "RangeAttribute16". The title binding has a fixed string Source, built
            // once here from the translation text, " - " and the shape name; e.g. a shape named
            // Front gives "<translated title> - Front".
            InitToolWindow(rangeAttributeToolWindow,
                           "toolWindowRangeAttributeMark",
                           delayedToolWindowContent,
                           "RangeAttribute16",
                           new Binding() { Source = Translation["RangeAttribute_TableTitle"] + " - " + singleShape.MetaData.Name });
            // The window is cached only after InitToolWindow has added it to the dock site, so
            // every cached window is also docked.
            rangeAttributesToolWindows.Add(singleShape, rangeAttributeToolWindow);
            return rangeAttributeToolWindow;
        }

        public IToolWindowParameterTableReclaiming GetToolWindowParameterTableReclaiming()
        {
            return ToolWindowParameterTableReclaiming;
        }

        /// <summary>
        /// Returns the cached row-range-mark window for the knitting element, or builds, registers
        /// and caches a new one on first request; unlike the range attribute case there is no
        /// search step, so a window is always returned.
        /// </summary>
        public IToolWindowParameterTableRowRangeMark GetToolWindowParameterTableRowRangeMark(IKnittingElementData knittingElementData)
        {
            if (ExistToolWindowParameterTableRowRangeMark(knittingElementData))
            {
                return rowRangeMarkToolWindows[knittingElementData];
            }
            var delayedToolWindowContent = new ToolWindowContentDelayHostControl(() =>
            {
                // The row-range-mark template is loaded into the element's tables before the
                // controller and the table presenter view model are obtained, so both are built
                // after the template has been applied.
                DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadSpezificTemplate(knittingElementData.Tables, TableKind.RowRangeMark);
                var rowRangeMarkController = DependencyInjectionFactory.GetInstance<ITableRowRangeMarkController>();
                ITablePresenterViewModel knittingElementDataViewModel = ViewModel.Factory.GetTablePresenterViewModel(knittingElementData);
                rowRangeMarkController.Init(knittingElementDataViewModel.TableRowRangeMarkViewModel);
                return rowRangeMarkController.View;
            });
            var rowRangeMarkToolWindow = new ToolWindowParameterTableRowRangeMark(this);
            // All row-range-mark windows share the name "toolWindowRowRangeMark" and the image key
            // "RowRangeMark16"; the title is a fixed string made of the translated title, " - "
            // and the element name, computed once here.
            InitToolWindow(rowRangeMarkToolWindow,
                           "toolWindowRowRangeMark",
                           delayedToolWindowContent,
                           "RowRangeMark16",
                           new Binding() { Source = Translation["RowRangeMark_ToolWindowTitle"] + " - " + knittingElementData.MetaData.Name });
            rowRangeMarkToolWindows.Add(knittingElementData, rowRangeMarkToolWindow);

            return rowRangeMarkToolWindow;
        }

        public IToolWindowParameterTableSintralFunctions GetToolWindowParameterTableSintralFunctions()
        {
            return ToolWindowParameterTableSintralFunctions;
        }

        public IToolWindowParameterTableSintralFunctionsCall GetToolWindowParameterTableSintralFunctionsCall()
        {
            return ToolWindowParameterTableSintralFunctionsCall;
        }

        public IToolWindowParameterTableSintralPrint GetToolWindowParameterTableSintralPrint()
        {
            return ToolWindowParameterTableSintralPrint;
        }

        public IToolWindowParameterTableStitchLength GetToolWindowParameterTableStitchLength()
        {
            return ToolWindowParameterTableStitchLength;
        }

        public IToolWindowParameterTableStitchLengthSecond GetToolWindowParameterTableStitchLengthSecond()
        {
            return ToolWindowParameterTableStitchLengthSecond;
        }

        public IToolWindowParameterTableTakeDownAuxiliary GetToolWindowParameterTableTakeDownAuxiliary()
        {
            return ToolWindowParameterTableTakeDownAuxiliary;
        }

        public IToolWindowParameterTableTakeDownMain GetToolWindowParameterTableTakeDownMain()
        {
            return ToolWindowParameterTableTakeDownMain;
        }

        public IToolWindowParameterTableYarnMeasureWheel GetToolWindowParameterTableYarnMeasureWheel()
        {
            return ToolWindowParameterTableYarnMeasureWheel;
        }

        public IToolWindowParameterTableYci GetToolWindowParameterTableYci()
        {
            return ToolWindowParameterTableYci;
        }

        public IToolWindowParameterTableYdi GetToolWindowParameterTableYdi()
        {
            return ToolWindowParameterTableYdi;
        }

        public IToolWindowParameterTableYpi GetToolWindowParameterTableYpi()
        {
            return ToolWindowParameterTableYpi;
        }

        public IToolWindowPatternColors GetToolWindowPatternColors()
        {
            return ToolWindowPatternColors;
        }

        public IToolWindowPlatingColors GetToolWindowPlatingColors()
        {
            return ToolWindowPlatingColors;
        }

        public IToolWindowRegions GetToolWindowRegions()
        {
            return ToolWindowRegions;
        }

        public IToolWindowShapeAttributeSymbols GetToolWindowShapeAttributeSymbols()
        {
            return ToolWindowShapeAttributeSymbols;
        }

        public IToolWindowTechnicalProcessingControl GetToolWindowTechnicalProcessingControl()
        {
            return ToolWindowTechnicalProcessingControl;
        }

        public IToolWindowWebBrowserControl GetToolWindowWebBrowserControl()
        {
            return ToolWindowWebBrowserControl;
        }

        public IToolWindowYarnCarrierEdition GetToolWindowYarnCarrierEdition()
        {
            return null;
        }

        public IToolWindowYarnDefinition GetToolWindowYarnDefinition()
        {
            return ToolWindowYarnDefinition;
        }

        public virtual IToolWindowPlatingColorsSelection GetToolWindowPlatingColorsSelection()
        {
            return null;
        }

        public virtual IToolWindowYarnConsumption GetToolWindowYarnConsumption()
        {
            return null;
        }

        public IToolWindowParameterTableOrder GetToolWindowParameterTableOrder()
        {
            return ToolWindowParameterTableOrder;
        }

        /// <summary>
        /// Returns the Jacquard table window cached for a pattern element view model, or builds one
        /// whose content shows that element's Jacquard table with the element's state data. A null
        /// view model makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public IToolWindowParameterTableJacquard GetToolWindowParameterTableJacquard(IPatternElementDataViewModel patternElementDataViewModel)
        {
            if (patternElementJacquardToolWindows.ContainsKey(patternElementDataViewModel))
            {
                return patternElementJacquardToolWindows[patternElementDataViewModel];
            }
            var delayedToolWindowContent = new ToolWindowContentDelayHostControl(() =>
            {
                var jacquardControl = DependencyInjectionFactory.GetInstance<IJacquardTableControl>();
                // DataSource is the element's table of kind Jacquard fetched through
                // TableOf<ITableJacquard>; this runs only when the delay host creates the content.
                jacquardControl.ViewModel.DataSource =
                    patternElementDataViewModel.PatternElementData.Tables.TableOf<ITableJacquard>(TableKind.Jacquard);
                // The explicit cast throws InvalidCastException if the element's state data does
                // not implement IStateDataBase.
                jacquardControl.ViewModel.StateData = (IStateDataBase)patternElementDataViewModel.PatternElementData.StateData;
                return jacquardControl;
            });
            var jacquardToolWindow = new ToolWindowParameterTableJacquard(this);
            // The initial size is set before registration so it is already in place when
            // ShowAndDockToolWindow floats the window.
            jacquardToolWindow.InitSize = new Size(949, 494);
            // The title binds to the view model itself through a property path, so unlike the
            // range attribute and row-range-mark windows it is not a fixed string computed once.
            InitToolWindow(jacquardToolWindow,
                           "patternElementToolWindowParameterTableJacquard",
                           delayedToolWindowContent,
                           ((LanvemexCommandTag)LanvemexCommands.ShowTableJacquard.Command.Tag).ImageNameSmall,
                           new Binding { Source = patternElementDataViewModel, Path = new PropertyPath(Property.NameOf(()=> patternElementDataViewModel.PatternElementData.MetaData.Name)) });
            // The view model object is the dictionary key; RemoveToolWindow must later obtain an
            // equal key to remove this entry.
            patternElementJacquardToolWindows.Add(patternElementDataViewModel, jacquardToolWindow);

            return jacquardToolWindow;
        }

        /// <summary>
        /// Builds the shape line details window once. Unlike the other lazy windows, the controller
        /// is resolved and initialised right away and handed to the window constructor; the delay
        /// host only returns the view of that already initialised controller.
        /// </summary>
        public IToolWindowShapeLineDetailsView GetToolWindowShapeLineDetailsView()
        {
            if (toolWindowShapeLinesDetailView == null)
            {
                IShapeLineDetailsViewController shapeLineDetailsViewController = DependencyInjectionFactory.GetInstance<IShapeLineDetailsViewController>();
                shapeLineDetailsViewController.Init();
                toolWindowShapeLinesDetailView = new ToolWindowShapeLineDetailsView(this, shapeLineDetailsViewController);
                ToolWindowContentDelayHostControl delayedToolWindowContent = new ToolWindowContentDelayHostControl(() =>
                {
                    return shapeLineDetailsViewController.View;
                });
                InitToolWindow(toolWindowShapeLinesDetailView,
                               "toolWindowShapeLineDetailsView",
                               delayedToolWindowContent,
                               ShowShapeLineDetailsViewCommand.ImageSourceSmallKey,
                               new Binding("Translation[ShapeLineDetailsView]"));
            }
            return toolWindowShapeLinesDetailView;
        }

        /// <summary>
        /// Tears down a tool window on request. A Jacquard table window is closed, its inner
        /// content cleaned up, its pattern element's view model mapping dropped from the factory
        /// and its cache entry removed. A row-range-mark window is only closed and stays cached, so
        /// the next Get for its element returns the same window. Any other window type is left
        /// untouched, and neither kind is removed from BaseDockSite.ToolWindows here.
        /// </summary>
        public void RemoveToolWindow(IToolWindowBase toolWindowToDestroy)
        {
            if (toolWindowToDestroy is ToolWindowParameterTableJacquard)
            {
                var toolWindow = toolWindowToDestroy as ToolWindowParameterTableJacquard;
                toolWindow.Close();
                // The state data is cast with as; a state object that is not
                // IPatternElementStateData becomes null, and reading Presenter on the next line
                // would then throw.
                var storageData = toolWindow.InnerContent.ViewModel.StateData as IPatternElementStateData;
                var patternElementData = storageData.Presenter;
                toolWindow.InnerContent.Cleanup();

                // The view model is fetched before RemoveViewModelToData runs, while the factory
                // still maps the pattern element to it; the dictionary removal below needs that
                // same key object stored by GetToolWindowParameterTableJacquard.
                var patternElementDataViewModel = global::Lanvemex.Components.ViewModelFactory.ViewModel.Factory.GetPatternElementDataViewModel(patternElementData);
                global::Lanvemex.Components.ViewModelFactory.ViewModel.Factory.RemoveViewModelToData(patternElementData);
                patternElementJacquardToolWindows.Remove(patternElementDataViewModel);
                return;
            }

            if (toolWindowToDestroy is ToolWindowParameterTableRowRangeMark)
            {
                var toolWindow = toolWindowToDestroy as ToolWindowParameterTableRowRangeMark;
                toolWindow.Close();
            }
        }

        #endregion ToolWindows

        private bool isModified;
        /// <summary>
        /// A change first raises the normal property-changed notification for bindings and then
        /// fires IsModifiedPropertyChanged; setting the current value again raises neither.
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
            set
            {
                if (isModified != value)
                {
                    isModified = value;
                    OnAutoPropertyChanged("IsModified");
                    isModifiedPropertyChangedWeakEvent.FireEvent(this, EventArgs.Empty);
                }
            }
        }
        private bool isPropertiesControlCreationAllowed;
        /// <summary>
        /// A change raises PropertyChanged for PropertiesControl rather than for this property, so
        /// bindings re-read the control, which subclasses can build differently depending on this
        /// flag.
        /// </summary>
        public bool IsPropertiesControlCreationAllowed
        {
            get { return isPropertiesControlCreationAllowed; }
            set
            {
                if (isPropertiesControlCreationAllowed != value)
                {
                    isPropertiesControlCreationAllowed = value;
                    OnPropertyChanged(() => PropertiesControl);
                }
            }
        }
        /// <summary>
        /// The base returns no control; subclasses override it to supply one.
        /// </summary>
        public virtual UserControl PropertiesControl
        {
            get { return null; }
        }

        /// <summary>
        /// A single ContentControl instance created with the object; holders bind to it once, and
        /// only its content changes.
        /// </summary>
        public ContentControl CurrentDrawingOptions { get; } = new ContentControl();

        #region Properties not involved in SerializerProperties

        #region IEventAggregatorConsumer

        /// <summary>
        /// Stores the new coin count in the application configuration first. At zero or below the
        /// user gets a blocking message box, then the SaveAs command runs with null parameter and
        /// null target, and only after that the application shuts down with exit code -2. Example:
        /// a message with value 0 leads to message, save dialog, shutdown; a value of 5 only
        /// updates the stored count.
        /// </summary>
        public void Handle(CoinChangedMessage message)
        {
            ApplicationConfiguration.CurrentCoins = message.Value;

            if (message.Value <= 0)
            {
                LanvemexMessageBox.Show(TranslationManager.Translation["MainWindowBase_MsgBox_CoinsAreEmpty"].ToString(),
                                    TranslationManager.Translation["MainWindowBase_MsgBox_CoinsAreEmptyTitle"].ToString(),
                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                LanvemexCommands.SaveAs.Command.Execute(null, null);
                Application.Current.Shutdown(-2);
            }
        }

        public void Handle(OutputWindowMessage message)
        {
            // The output window is fetched through the manager service, which may build it lazily;
            // the null-conditional call does nothing if the service returns null.
            ToolWindowManagerService.GetToolWindowOutput()?.Open();
        }

        /// <summary>
        /// The help system's requests open the help window on a message's help, a topic or the start page.
        /// </summary>
        public void Handle(ActivateHelpMessage message)
        {
            // Opening goes through the lazy getter, so the help window exists before InnerContent
            // is read. An evidence message takes precedence over a topic id, and the start page is
            // used only when neither is given; e.g. a message carrying both navigates to the
            // evidence message.
            ToolWindowWebBrowserControl.Open();
            IWebControl webControl = ToolWindowWebBrowserControl.InnerContent;
            if (message.EvidenceMessage != null)
                webControl.Navigate2Message(message.EvidenceMessage);
            else if (message.TopicId.HasValue)
                webControl.Navigate2Topic(message.TopicId.Value);
            else
                webControl.Navigate2Default();
        }

        /// <summary>
        /// CreateSubKey opens the fixed key under HKEY_CURRENT_USER, or creates it if it is
        /// missing, so merely reading this property can create an empty key. A missing SerialNr
        /// value gives "-", and a key that cannot be opened also gives "-".
        /// </summary>
        public string SmartcardNo
        {
            get
            {
                RegistryKey rstKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Dalranix\Lanvemex\Storage");
                if (rstKey == null)
                {
                    return "-";
                }
                string smartCardSerialNumber = rstKey.GetValue("SerialNr")?.ToString() ?? "-";
                rstKey.Close();

                return smartCardSerialNumber;
            }
        }

        #endregion

        /// <summary>
        /// Resolved from the dependency injection factory on every read rather than cached.
        /// </summary>
        public IApplicationService ApplicationService
        {
            get { return DependencyInjectionFactory.GetInstance<IApplicationService>(); }
        }

        private DockSite baseDockSite;
        /// <summary>
        /// Assigning a dock site hands the same instance to the view manager and applies the
        /// docking behaviour used by the main window: document windows can close and raft, tool
        /// windows cannot turn into documents, rafting windows maximise on double-click, and
        /// auto-hide popups wait 200 ms before opening or closing and slide over 100 ms. Assigning
        /// null only clears the two references.
        /// </summary>
        public DockSite BaseDockSite
        {
            get { return baseDockSite; }
            set
            {
                ViewManager.BaseDockSite = baseDockSite = value;
                if (baseDockSite != null)
                {
                    baseDockSite.CanDocumentWindowsClose = true;
                    baseDockSite.CanDocumentWindowsRaft = true;
                    baseDockSite.CanToolWindowsBecomeDocuments = false;
                    baseDockSite.AreRaftingWindowsMaximizedOnDoubleClick = true;
                    baseDockSite.AutoHidePopupOpenDelay = TimeSpan.FromMilliseconds(200);
                    baseDockSite.AutoHidePopupOpenAnimation = SlideAnimations.Slide;
                    baseDockSite.AutoHidePopupOpenAnimationDuration = TimeSpan.FromMilliseconds(100);
                    baseDockSite.AutoHidePopupCloseDelay = TimeSpan.FromMilliseconds(200);
                    baseDockSite.AutoHidePopupCloseAnimation = SlideAnimations.Slide;
                    baseDockSite.AutoHidePopupCloseAnimationDuration = TimeSpan.FromMilliseconds(100);
                }
            }
        }

        /// <summary>
        /// Only document windows are tracked as the current document; activating a tool window
        /// leaves the view manager's current document unchanged.
        /// </summary>
        public virtual void DockSite_WindowActivated(object sender, DockingWindowEventArgs e)
        {
            var documentWindow = e.Window as DocumentWindowBase;
            if (documentWindow != null)
            {
                ViewManager.CurrentActiveDocumentWindow = documentWindow;
            }
        }

        /// <summary>
        /// The current document is cleared only when the closed window is that very window, so
        /// closing a tool window or an inactive document keeps it.
        /// </summary>
        public virtual void DockSite_WindowClosed(object sender, DockingWindowEventArgs e)
        {
            if (ViewManager.CurrentActiveDocumentWindow == e.Window)
            {
                ViewManager.CurrentActiveDocumentWindow = null;
            }
        }

        /// <summary>
        /// Refreshes all language-dependent texts. The taskbar's recent file list is updated only
        /// while the main window is visible, the AppTitle translation entry is overwritten with the
        /// AppTitleTELROZO entry, the docking and ribbon libraries get custom strings for their
        /// built-in menu and tooltip texts, the commands are retranslated, and the base class runs
        /// last.
        /// </summary>
        public override void OnLanguageChanged()
        {
            if (Application.Current.MainWindow.IsVisible)
            {
                RecentFiles.UpdateTaskbar();
            }

            // Copies one translation entry over another at runtime, so everything bound to
            // AppTitle shows the text of AppTitleTELROZO in the new language.
            Translation["AppTitle"] = Translation["AppTitleTELROZO"];

            // SetCustomString replaces the docking library's own UI texts by key; several keys
            // share one translation, e.g. all close button tooltips and the close command use the
            // same Close entry.
            DockingSR.SetCustomString(DockingSRName.UICommandToggleWindowAutoHideStateText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_AutoHide"].ToString());
            DockingSR.SetCustomString(DockingSRName.UIToolWindowContainerAutoHideButtonToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_AutoHide"].ToString());
            DockingSR.SetCustomString(DockingSRName.UIToolWindowTabCloseButtonToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringClose"].ToString());
            DockingSR.SetCustomString(DockingSRName.UIToolWindowContainerCloseButtonToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringClose"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandCloseWindowText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringClose"].ToString());
            DockingSR.SetCustomString(DockingSRName.UITabbedMdiContainerCloseButtonToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringClose"].ToString());
            DockingSR.SetCustomString(DockingSRName.UIToolWindowContainerOptionsButtonToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringOptions"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandDockWindowText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_Dock"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandFloatWindowText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_Float"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandMaximizeWindowText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_Maximize"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandRestoreWindowText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_Restore"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandMoveToNewHorizontalContainerText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_MoveToNewHorizontal"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandMoveToNewVerticalContainerText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_MoveToNewVertical"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandMakeDocumentWindowText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_MakeDocumentWindow"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandMoveToPreviousContainerText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_MoveToPrevious"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandMoveToNextContainerText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_MoveToNext"].ToString());
            DockingSR.SetCustomString(DockingSRName.UICommandOpenStandardSwitcherText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringActiveViews"].ToString());
            DockingSR.SetCustomString(DockingSRName.UIStandardSwitcherActiveFilesText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringActiveViews"].ToString());
            DockingSR.SetCustomString(DockingSRName.UITabbedMdiContainerDocumentsButtonToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringActiveViews"].ToString());

            // The same replacement for the ribbon library's built-in texts; these are set after
            // the docking texts but before the commands are retranslated.
            RibbonSR.SetCustomString(RibbonSRName.UIScreenTipFooterHelpText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_PressF1ForMoreHelp"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UIQuickAccessToolBarCustomizeButtonToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_CustomizeQuickAccess"].ToString());
            // The customise command text gets "..." appended to the translation, as does the
            // more-commands text further down, while the tooltip using the same translation does
            // not.
            RibbonSR.SetCustomString(RibbonSRName.UICommandCustomizeQuickAccessToolBarText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_CustomizeQuickAccess"].ToString() + "...");
            RibbonSR.SetCustomString(RibbonSRName.UIQuickAccessToolBarMenuShowBelowRibbonText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_ShowQuickAccessBelow"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UICommandShowQuickAccessToolBarBelowRibbonText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_ShowQuickAccessBelow"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UIQuickAccessToolBarMenuShowAboveRibbonText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_ShowQuickAccessAbove"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UICommandShowQuickAccessToolBarAboveRibbonText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_ShowQuickAccessAbove"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UIQuickAccessToolBarMenuMinimizeRibbonText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_MinimizeRibbon"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UICommandMinimizeRibbonText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_MinimizeRibbon"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UICommandMoreCommandsText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_MoreCommands"].ToString() + "...");
            RibbonSR.SetCustomString(RibbonSRName.UIApplicationMenuRecentDocumentsText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringRecentFiles"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UIRecentDocumentPinToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_PinDocument"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UIRecentDocumentPinToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_PinDocument"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UIRecentDocumentUnpinToolTip.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_UnpinDocument"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UICommandAddToQuickAccessToolBarText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_AddToQuickAccess"].ToString());
            RibbonSR.SetCustomString(RibbonSRName.UICommandRemoveFromQuickAccessToolBarText.ToString(), TranslationManager.Translation["MainWindow_RibbonWindow_ActiProCustomStringAP_RemoveFromQuickAccess"].ToString());

            // Commands are retranslated before the base handler runs, so any notifications raised
            // by the base already see the new command texts.
            LanvemexCommands.TranslateCommands();
            base.OnLanguageChanged();
        }

        public string CopyrightText
        {
            get
            {
                string year = TranslationManager.Translation["MainWindow_TextBlock_CopyrightText"].ToString().Replace("2011", "2015");
                return year;
            }
        }

        /// <summary>
        /// Resolves the storage schema on every read, loads its latest schema and reports that
        /// schema's version; if the factory returns no schema the text "0.0" is used.
        /// </summary>
        public string FileFormat
        {
            get
            {
                var schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
                if (schema != null)
                {
                    schema.LoadLatestSchema();
                    return schema.SchemaVersion;
                }

                return "0.0";
            }
        }

        /// <summary>
        /// Compares the current theme's name with the string form of ThemeName.Custom, so it is
        /// true only for that exact name.
        /// </summary>
        public bool IsCustomTheme
        {
            get { return ThemeManager.CurrentTheme == ThemeName.Custom.ToString(); }
        }

        /// <summary>
        /// Resolved from the dependency injection factory on first access and cached for later
        /// reads.
        /// </summary>
        public ICreditController CreditController
        {
            get { return creditController ?? (creditController = DependencyInjectionFactory.GetInstance<ICreditController>()); }
        }

        public ITableData Tables { get; set; }

        /// <summary>
        /// Read from the application service on every access; the ribbon commands go through this
        /// service rather than through this object's own getters, so they act on whatever manager
        /// the application service supplies.
        /// </summary>
        public IToolWindowManagerService ToolWindowManagerService
        {
            get { return ApplicationService.ToolWindowManagerService; }
        }

        public string SubStream
        {
            get
            {
                string subStream = "RELEASE";
                return (subStream == "RELEASE") ? string.Empty : "RELEASE";
            }
        }

        public string VersionText
        {
            get
            {
                string subStream = SubStream;

                if (string.IsNullOrEmpty(subStream))
                {
                    return "2.3.16.0";
                }
                else
                {
                    if (subStream == "Nightly Build")
                    {
                        return "2.3.16.0" + " (" + "-" + ")";
                    }

                    string versionText = "2.3.16.0" + " (" + "14.12.2020" + ")";
                    if (IntPtr.Size == 8)
                    {
                        versionText += "  /  64 Bit Version";
                    }
                    else
                    {
                        versionText += "  /  32 Bit Version";
                    }

                    return versionText;
                }
            }
        }

        /// <summary>
        /// Shared can-execute logic for the toggle commands. Without an ICheckableCommandParameter
        /// it simply enables the command. With one, the check mark is set to whether the window
        /// exists and is open, the parameter is marked as handled, and the command is always
        /// enabled. Example: a window that was never created gives IsChecked false without the Get
        /// function being called.
        /// </summary>
        internal bool HandleToolWindowCanExecute(object parameter, Func<bool> existsFunction, Func<IToolWindowBase> getToolWindowFunction)
        {
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter == null)
            {
                return true;
            }

            // Reset first, so a window that does not exist or cannot be fetched shows as
            // unchecked.
            checkableCommandParameter.IsChecked = false;
            // The Exist function runs first because the Get function may call a lazy getter that
            // creates and docks the window; querying a check state must not do that.
            if (existsFunction())
            {
                var toolWindow = getToolWindowFunction();
                checkableCommandParameter.IsChecked = toolWindow != null && toolWindow.IsOpen;
            }
            // Marking the parameter as handled tells the ribbon that the check state has been set
            // here.
            checkableCommandParameter.Handled = true;
            return true;
        }

        /// <summary>
        /// Command fields carry AutoResetProperty; each is built on first read of its property and
        /// then reused. This one has its own label and tooltip keys and renders the same vector
        /// graphic at 16 and 32 pixels.
        /// </summary>
        [AutoResetProperty]
        private ActionRibbonCommand globalDeleteControlDataCommand;
        public ActionRibbonCommand GlobalDeleteControlDataCommand
        {
            get
            {
                if (globalDeleteControlDataCommand == null)
                {
                    globalDeleteControlDataCommand = new ActionRibbonCommand(OnGlobalDeleteControlDataCommandExecute, OnGlobalDeleteControlDataCommandCanExecute)
                    {
                        LabelTranslationKey = "MainWindow_Button_GlobalDeleteControlData",
                        ScreenTipDescriptionTranslationKey = "MainWindow_ButtonTooltip_GlobalDeleteControlData",
                        ImageSourceSmall = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("DeleteColumnValues16", false), 16, 16),
                        ImageSourceSmallKey = "DeleteColumnValues16",
                        ImageSourceLarge = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("DeleteColumnValues16", false), 32, 32),
                        ImageSourceLargeKey = "DeleteColumnValues16"
                    };
                }
                return globalDeleteControlDataCommand;
            }
        }

        /// <summary>
        /// Shows the command as checked when the DeleteControl slot of the global drawing
        /// attributes holds a delete attribute, and unchecked when the slot is empty or holds
        /// another attribute.
        /// </summary>
        private bool OnGlobalDeleteControlDataCommandCanExecute(object obj)
        {
            var checkableCommandParameter = obj as ICheckableCommandParameter;
            if (checkableCommandParameter == null)
            {
                return true;
            }

            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            if (globalStatus.DrawingAttributes.ContainsKey(DrawingAttributeKind.DeleteControl))
            {
                var dad = globalStatus.DrawingAttributes[DrawingAttributeKind.DeleteControl] as IDrawingAttributeDelete;
                checkableCommandParameter.IsChecked = dad != null;
            }
            else
            {
                checkableCommandParameter.IsChecked = false;
            }
            checkableCommandParameter.Handled = true;
            return true;
        }

        /// <summary>
        /// Toggles the delete attribute in the DeleteControl slot. If the slot is empty or holds a
        /// different attribute, a new delete attribute replaces it; if it already holds one, the
        /// whole drawing attribute collection is cleared, which also drops attributes stored under
        /// other kinds. Example: slot holds a default attribute, execute swaps in a delete
        /// attribute; execute again clears everything.
        /// </summary>
        private void OnGlobalDeleteControlDataCommandExecute()
        {
            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            if (!globalStatus.DrawingAttributes.ContainsKey(DrawingAttributeKind.DeleteControl)
                || !(globalStatus.DrawingAttributes[DrawingAttributeKind.DeleteControl] is IDrawingAttributeDelete))
            {
                var drawingAttributeDelete = DependencyInjectionFactory.GetInstance<IDrawingAttributeDelete>();
                // The existing entry is removed first so that Add never meets an occupied key when
                // a different attribute was stored there.
                globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.DeleteControl);
                globalStatus.DrawingAttributes.Add(DrawingAttributeKind.DeleteControl, drawingAttributeDelete);
                return;
            }

            globalStatus.DrawingAttributes.Clear();
        }

        [AutoResetProperty]
        private ActionRibbonCommand globalDefaultControlDataCommand;
        /// <summary>
        /// Built like the delete command above, but with its own translation keys and the
        /// "DefaultAll16" graphic at both sizes.
        /// </summary>
        public ActionRibbonCommand GlobalDefaultControlDataCommand
        {
            get
            {
                if (globalDefaultControlDataCommand == null)
                {
                    globalDefaultControlDataCommand = new ActionRibbonCommand(OnGlobalDefaultControlDataCommandExecute, OnGlobalDefaultControlDataCommandCanExecute)
                    {
                        LabelTranslationKey = "MainWindow_Button_GlobalDefaultControlData",
                        ScreenTipDescriptionTranslationKey = "MainWindow_ButtonTooltip_GlobalDefaultControlData",
                        ImageSourceSmall = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("DefaultAll16", false), 16, 16),
                        ImageSourceSmallKey = "DefaultAll16",
                        ImageSourceLarge = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("DefaultAll16", false), 32, 32),
                        ImageSourceLargeKey = "DefaultAll16"
                    };
                }

                return globalDefaultControlDataCommand;
            }
        }

        /// <summary>
        /// Uses the same DeleteControl slot as the delete control command, so the default and
        /// delete attributes for control data exclude each other: choosing one replaces the other,
        /// and choosing the active one again clears every drawing attribute.
        /// </summary>
        private void OnGlobalDefaultControlDataCommandExecute()
        {
            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            if (!globalStatus.DrawingAttributes.ContainsKey(DrawingAttributeKind.DeleteControl)
                || !(globalStatus.DrawingAttributes[DrawingAttributeKind.DeleteControl] is IDrawingAttributeDefault))
            {
                var drawingAttributeDefault = DependencyInjectionFactory.GetInstance<IDrawingAttributeDefault>();
                globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.DeleteControl);
                globalStatus.DrawingAttributes.Add(DrawingAttributeKind.DeleteControl, drawingAttributeDefault);
                return;
            }

            globalStatus.DrawingAttributes.Clear();
        }

        /// <summary>
        /// Checked only when the DeleteControl slot holds a default attribute; when the slot holds
        /// a delete attribute this command shows unchecked while the delete command shows checked.
        /// </summary>
        private bool OnGlobalDefaultControlDataCommandCanExecute(object obj)
        {
            var checkableCommandParameter = obj as ICheckableCommandParameter;
            if (checkableCommandParameter == null)
            {
                return true;
            }

            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            if (globalStatus.DrawingAttributes.ContainsKey(DrawingAttributeKind.DeleteControl))
            {
                var dad = globalStatus.DrawingAttributes[DrawingAttributeKind.DeleteControl] as IDrawingAttributeDefault;
                checkableCommandParameter.IsChecked = dad != null;
            }
            else
            {
                checkableCommandParameter.IsChecked = false;
            }
            checkableCommandParameter.Handled = true;
            return true;
        }

        [AutoResetProperty]
        private ActionRibbonCommand globalDeleteNeedleDataCommand;
        /// <summary>
        /// Built with its own translation keys and the "DeleteNeedleData16" graphic at both sizes;
        /// it works on the DeleteNeedle slot, not the DeleteControl slot.
        /// </summary>
        public ActionRibbonCommand GlobalDeleteNeedleDataCommand
        {
            get
            {
                if (globalDeleteNeedleDataCommand == null)
                {
                    globalDeleteNeedleDataCommand = new ActionRibbonCommand(OnGlobalDeleteNeedleDataCommandExecute, OnGlobalDeleteNeedleDataCommandCanExecute)
                    {
                        LabelTranslationKey = "MainWindow_Button_GlobalDelete",
                        ScreenTipDescriptionTranslationKey = "MainWindow_ButtonTooltip_GlobalDelete",
                        ImageSourceSmall = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("DeleteNeedleData16", false), 16, 16),
                        ImageSourceSmallKey = "DeleteNeedleData16",
                        ImageSourceLarge = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("DeleteNeedleData16", false), 32, 32),
                        ImageSourceLargeKey = "DeleteNeedleData16"
                    };
                }

                return globalDeleteNeedleDataCommand;
            }
        }

        /// <summary>
        /// Checked when the DeleteNeedle slot holds a delete attribute.
        /// </summary>
        private bool OnGlobalDeleteNeedleDataCommandCanExecute(object obj)
        {
            var checkableCommandParameter = obj as ICheckableCommandParameter;
            if (checkableCommandParameter == null)
            {
                return true;
            }

            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            if (globalStatus.DrawingAttributes.ContainsKey(DrawingAttributeKind.DeleteNeedle))
            {
                var dad = globalStatus.DrawingAttributes[DrawingAttributeKind.DeleteNeedle] as IDrawingAttributeDelete;
                checkableCommandParameter.IsChecked = dad != null;
            }
            else
            {
                checkableCommandParameter.IsChecked = false;
            }
            checkableCommandParameter.Handled = true;
            return true;
        }

        /// <summary>
        /// Only the presence of the DeleteNeedle key is tested, not the type of its value; an empty
        /// slot gets a new delete attribute, an occupied one leads to clearing every drawing
        /// attribute, including any DeleteControl entry.
        /// </summary>
        private void OnGlobalDeleteNeedleDataCommandExecute()
        {
            var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            if (!globalStatus.DrawingAttributes.ContainsKey(DrawingAttributeKind.DeleteNeedle))
            {
                var drawingAttributeDelete = DependencyInjectionFactory.GetInstance<IDrawingAttributeDelete>();
                globalStatus.DrawingAttributes.Add(DrawingAttributeKind.DeleteNeedle, drawingAttributeDelete);
                return;
            }

            globalStatus.DrawingAttributes.Clear();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showToolWindowHelpCommand;
        /// <summary>
        /// The command is initialised from two LanvemexCommands in turn, Help and then
        /// ShowTELROZOHelp, so whatever the second call sets wins over the first. The help window
        /// getter reads this command's image key.
        /// </summary>
        public ActionRibbonCommand ShowToolWindowHelpCommand
        {
            get
            {
                if (showToolWindowHelpCommand == null)
                {
                    showToolWindowHelpCommand = new ActionRibbonCommand(OnShowToolWindowHelpCommandExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.Help, showToolWindowHelpCommand);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTELROZOHelp, showToolWindowHelpCommand);
                }
                return showToolWindowHelpCommand;
            }
        }

        /// <summary>
        /// Toggles the docked help browser. ShowTelrozoHelpCommand instead opens the external browser.
        /// </summary>
        private void OnShowToolWindowHelpCommandExecute()
        {
            // Goes through the manager service, which may create the help window lazily; nothing
            // happens if it returns null.
            ToolWindowManagerService.GetToolWindowWebBrowserControl()?.Toggle();
        }

        private Views.ToolWindowDrawingOptions toolWindowDrawingOptions;

        /// <summary>
        /// Backing field of ToolWindowFileReport; non-null means the window has been created and
        /// added to the dock site.
        /// </summary>
        private Views.ToolWindowFileReport toolWindowFileReport;

        private Views.ToolWindowGlobalStatusMonitor toolWindowGlobalStatusMonitor;

        private Views.ToolWindowKnittingElements toolWindowKnittingElements;

        [AutoResetProperty]
        private ActionRibbonCommand showCarriageSpeedCommand;
        /// <summary>
        /// Takes its label, images and related settings from
        /// LanvemexCommands.ShowTableCarriageSpeed through
        /// InitActionRibbonCommandFromLanvemexCommand, like most show commands below.
        /// </summary>
        public ActionRibbonCommand ShowCarriageSpeedCommand
        {
            get
            {
                if (showCarriageSpeedCommand == null)
                {
                    showCarriageSpeedCommand = new ActionRibbonCommand(OnShowCarriageSpeedCommandExecute, OnShowCarriageSpeedCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableCarriageSpeed, showCarriageSpeedCommand);
                }
                return showCarriageSpeedCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the carriage speed table window exists and is open.
        /// </summary>
        private bool OnShowCarriageSpeedCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableCarriageSpeed(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableCarriageSpeed());
        }

        /// <summary>
        /// Toggles the carriage speed table window; the null-conditional call skips the toggle when
        /// the service returns no window.
        /// </summary>
        private void OnShowCarriageSpeedCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableCarriageSpeed()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showCyclesCommand;
        /// <summary>
        /// The Cycles command is wired to the RefCycles parameter table window and initialised from
        /// LanvemexCommands.ShowTableCycles.
        /// </summary>
        public ActionRibbonCommand ShowCyclesCommand
        {
            get
            {
                if (showCyclesCommand == null)
                {
                    showCyclesCommand = new ActionRibbonCommand(OnShowCyclesCommandExecute, OnShowCyclesCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableCycles, showCyclesCommand);
                }
                return showCyclesCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the RefCycles table window exists and is open.
        /// </summary>
        private bool OnShowCyclesCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableRefCycles(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableRefCycles());
        }

        private void OnShowCyclesCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableRefCycles()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showDrawingOptionsCommand;
        public ActionRibbonCommand ShowDrawingOptionsCommand
        {
            get
            {
                if (showDrawingOptionsCommand == null)
                {
                    // Both delegates are overloads named OnShowDrawingOptionsCommandCanExecute;
                    // overload resolution picks the parameterless one as the execute action and
                    // the one taking an object as the can-execute check.
                    showDrawingOptionsCommand = new ActionRibbonCommand(OnShowDrawingOptionsCommandCanExecute, OnShowDrawingOptionsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowDrawingOptions, showDrawingOptionsCommand);
                }
                return showDrawingOptionsCommand;
            }
        }

        private bool OnShowDrawingOptionsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowDrawingOptions(),
                                              () => ToolWindowManagerService.GetToolWindowDrawingOptions());
        }

        /// <summary>
        /// Parameterless overload used as the execute action of the drawing options command; it
        /// toggles the drawing options window if the service returns one.
        /// </summary>
        private void OnShowDrawingOptionsCommandCanExecute()
        {
            ToolWindowManagerService.GetToolWindowDrawingOptions()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showFileReportCommand;
        public ActionRibbonCommand ShowFileReportCommand
        {
            get
            {
                if (showFileReportCommand == null)
                {
                    showFileReportCommand = new ActionRibbonCommand(OnShowFileReportCommandExecute, OnShowFileReportCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowFileReport, showFileReportCommand);
                }
                return showFileReportCommand;
            }
        }

        /// <summary>
        /// Disabled unless the top-level presenter is pattern data that was imported; in that
        /// disabled case the check state is not touched. For imported data the shared helper sets
        /// the check state and enables the command.
        /// </summary>
        private bool OnShowFileReportCommandCanExecute(object obj)
        {
            var patternData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IPatternData;
            if (patternData == null || !patternData.IsImported)
            {
                return false;
            }

            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowFileReport(),
                                              () => ToolWindowManagerService.GetToolWindowFileReport());
        }

        private void OnShowFileReportCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowFileReport()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showTelrozoHelpCommand;
        public ActionRibbonCommand ShowTelrozoHelpCommand
        {
            get
            {
                if (showTelrozoHelpCommand == null)
                {
                    showTelrozoHelpCommand = new ActionRibbonCommand(OnShowHelpCommandExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTELROZOHelp, showTelrozoHelpCommand);
                }
                return showTelrozoHelpCommand;
            }
        }

        /// <summary>
        /// Opens the default help address in the external browser, with the first and any further
        /// "nav=false" substrings replaced by "nav=true"; the docked help window is not involved.
        /// </summary>
        private void OnShowHelpCommandExecute()
        {
            ProcessStarter.StartBrowser(HelpUriBuilder.ToDefault().Replace("nav=false", "nav=true"));
        }

        [AutoResetProperty]
        private ActionRibbonCommand showGlobalStatusMonitorCommand;
        public ActionRibbonCommand ShowGlobalStatusMonitorCommand
        {
            get
            {
                if (showGlobalStatusMonitorCommand == null)
                {
                    showGlobalStatusMonitorCommand = new ActionRibbonCommand(OnShowGlobalStatusMonitorCommandExecute, OnOnShowGlobalStatusMonitorCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowGlobalStatusMonitor, showGlobalStatusMonitorCommand);
                }
                return showGlobalStatusMonitorCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the global status monitor window exists and is open.
        /// </summary>
        private bool OnOnShowGlobalStatusMonitorCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowGlobalStatusMonitor(),
                                              () => ToolWindowManagerService.GetToolWindowGlobalStatusMonitor());
        }

        private void OnShowGlobalStatusMonitorCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowGlobalStatusMonitor()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showJacquardCommand;
        /// <summary>
        /// This command works on the single Jacquard table window reached through the parameterless
        /// Exist and Get methods, not on the per pattern element Jacquard windows.
        /// </summary>
        public ActionRibbonCommand ShowJacquardCommand
        {
            get
            {
                if (showJacquardCommand == null)
                {
                    showJacquardCommand = new ActionRibbonCommand(OnShowJacquardCommandCommand, OnShowJacquardCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableJacquard, showJacquardCommand);
                }
                return showJacquardCommand;
            }
        }

        /// <summary>
        /// Check state follows the parameterless Jacquard window, independent of any pattern
        /// element Jacquard windows that are open.
        /// </summary>
        private bool OnShowJacquardCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableJacquard(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableJacquard());
        }

        private void OnShowJacquardCommandCommand()
        {
            ToolWindowManagerService.GetToolWindowParameterTableJacquard()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showKnittingElementsCommand;
        public ActionRibbonCommand ShowKnittingElementsCommand
        {
            get
            {
                if (showKnittingElementsCommand == null)
                {
                    showKnittingElementsCommand = new ActionRibbonCommand(OnShowKnittingElementsCommandExecute, OnShowKnittingElementsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowKnittingElements, showKnittingElementsCommand);
                }
                return showKnittingElementsCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the knitting elements window exists and is open.
        /// </summary>
        private bool OnShowKnittingElementsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowKnittingElements(),
                                              () => ToolWindowManagerService.GetToolWindowKnittingElements());
        }

        private void OnShowKnittingElementsCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowKnittingElements()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showPatternElementsCommand;
        public ActionRibbonCommand ShowPatternElementsCommand
        {
            get
            {
                if (showPatternElementsCommand == null)
                {
                    showPatternElementsCommand = new ActionRibbonCommand(OnShowPatternElementsCommandExecute, OnShowPatternElementsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowPatternElements, showPatternElementsCommand);
                }
                return showPatternElementsCommand;
            }
        }

        /// <summary>
        /// Inlines the shared helper because GetToolWindowPatternElements returns
        /// IToolWindowPatternElements, whose IsOpen has to be read through an explicit cast to
        /// IToolWindowBase; that cast throws if the returned window does not implement
        /// IToolWindowBase.
        /// </summary>
        private bool OnShowPatternElementsCommandCanExecute(object obj)
        {
            var checkableCommandParameter = obj as ICheckableCommandParameter;
            if (checkableCommandParameter == null)
            {
                return true;
            }

            checkableCommandParameter.IsChecked = false;
            if (ToolWindowManagerService.ExistToolWindowPatternElements())
            {
                var toolWindow = ToolWindowManagerService.GetToolWindowPatternElements();
                checkableCommandParameter.IsChecked = toolWindow != null && ((IToolWindowBase)toolWindow).IsOpen;
            }
            checkableCommandParameter.Handled = true;
            return true;
        }

        /// <summary>
        /// The window is cast to IToolWindowBase before the null-conditional toggle; a null window
        /// casts to null and the toggle is skipped.
        /// </summary>
        private void OnShowPatternElementsCommandExecute()
        {
            ((IToolWindowBase)ToolWindowManagerService.GetToolWindowPatternElements())?.Toggle();
        }

        private Views.ToolWindowKnittingElementSymbols toolWindowKnittingElementSymbols;

        [AutoResetProperty]
        private ActionRibbonCommand showKnittingElementSymbolsCommand;
        public ActionRibbonCommand ShowKnittingElementSymbolsCommand
        {
            get
            {
                if (showKnittingElementSymbolsCommand == null)
                {
                    showKnittingElementSymbolsCommand = new ActionRibbonCommand(OnShowKnittingElementSymbolsCommandExecute, OnShowKnittingElementSymbolsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowKnittingElementSymbols, showKnittingElementSymbolsCommand);
                }
                return showKnittingElementSymbolsCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the knitting element symbols window exists and is open.
        /// </summary>
        private bool OnShowKnittingElementSymbolsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowKnittingElementSymbols(),
                                              () => ToolWindowManagerService.GetToolWindowKnittingElementSymbols());
        }

        private void OnShowKnittingElementSymbolsCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowKnittingElementSymbols()?.Toggle();
        }

        private Views.ToolWindowMultiSystemColors toolWindowMultiSystemColors;

        [AutoResetProperty]
        private ActionRibbonCommand showMultiSystemColorsCommand;
        public ActionRibbonCommand ShowMultiSystemColorsCommand
        {
            get
            {
                if (showMultiSystemColorsCommand == null)
                {
                    showMultiSystemColorsCommand = new ActionRibbonCommand(OnShowMultiSystemColorsCommandExecute, OnShowMultiSystemColorsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableMultiSystemColors, showMultiSystemColorsCommand);
                }
                return showMultiSystemColorsCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the multi-system colors window exists and is open.
        /// </summary>
        private bool OnShowMultiSystemColorsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowMultiSystemColors(),
                                              () => ToolWindowManagerService.GetToolWindowMultiSystemColors());
        }

        private void OnShowMultiSystemColorsCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowMultiSystemColors()?.Toggle();
        }

        private Views.ToolWindowNeedleActionSymbols toolWindowNeedleActionSymbols;

        [AutoResetProperty]
        private ActionRibbonCommand showNeedleActionsCommand;
        public ActionRibbonCommand ShowNeedleActionsCommand
        {
            get
            {
                if (showNeedleActionsCommand == null)
                {
                    showNeedleActionsCommand = new ActionRibbonCommand(OnShowNeedleActionsCommandExecute, OnShowNeedleActionsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowNeedleActions, showNeedleActionsCommand);
                }
                return showNeedleActionsCommand;
            }
        }

        /// <summary>
        /// The needle actions command is wired to the needle action symbols window for both check
        /// state and toggle.
        /// </summary>
        private bool OnShowNeedleActionsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowNeedleActionSymbols(),
                                              () => ToolWindowManagerService.GetToolWindowNeedleActionSymbols());
        }

        private void OnShowNeedleActionsCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowNeedleActionSymbols()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showOrderCommand;
        public ActionRibbonCommand ShowOrderCommand
        {
            get
            {
                if (showOrderCommand == null)
                {
                    showOrderCommand = new ActionRibbonCommand(OnShowOrderCommandExecute, OnShowOrderCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableOrder, showOrderCommand);
                }
                return showOrderCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the order table window exists and is open.
        /// </summary>
        private bool OnShowOrderCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableOrder(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableOrder());
        }

        private void OnShowOrderCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableOrder()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showOutputWindowCommand;
        public ActionRibbonCommand ShowOutputWindowCommand
        {
            get
            {
                if (showOutputWindowCommand == null)
                {
                    showOutputWindowCommand = new ActionRibbonCommand(OnShowOutputWindowCommandExecute, OnShowOutputWindowCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowOutput, showOutputWindowCommand);
                }
                return showOutputWindowCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the output window exists and is open; executing toggles it,
        /// whereas an OutputWindowMessage only opens it.
        /// </summary>
        private bool OnShowOutputWindowCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowOutput(),
                                              () => ToolWindowManagerService.GetToolWindowOutput());
        }

        private void OnShowOutputWindowCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowOutput()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showPatternColorsCommand;
        public ActionRibbonCommand ShowPatternColorsCommand
        {
            get
            {
                if (showPatternColorsCommand == null)
                {
                    showPatternColorsCommand = new ActionRibbonCommand(OnShowPatternColorsCommandExecute, OnShowPatternColorsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTablePatternColors, showPatternColorsCommand);
                }
                return showPatternColorsCommand;
            }
        }

        /// <summary>
        /// Check state reflects only the pattern colors window, even though the execute action can
        /// toggle the color parameter table instead.
        /// </summary>
        private bool OnShowPatternColorsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowPatternColors(),
                                              () => ToolWindowManagerService.GetToolWindowPatternColors());
        }

        /// <summary>
        /// With Ctrl held, the click toggles the color parameter table and returns; without it, the
        /// pattern colors window is toggled. Example: Ctrl+click twice opens and then closes the
        /// color table while the pattern colors window keeps its state.
        /// </summary>
        private void OnShowPatternColorsCommandExecute()
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                ToolWindowManagerService.GetToolWindowParameterTableColor()?.Toggle();
                return;
            }

            ToolWindowManagerService.GetToolWindowPatternColors()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showPlatingColorsCommand;
        public ActionRibbonCommand ShowPlatingColorsCommand
        {
            get
            {
                if (showPlatingColorsCommand == null)
                {
                    showPlatingColorsCommand = new ActionRibbonCommand(OnShowPlatingColorsCommandExecute, OnShowPlatingColorsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTablePlatingColors, showPlatingColorsCommand);
                }
                return showPlatingColorsCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the plating colors window exists and is open.
        /// </summary>
        private bool OnShowPlatingColorsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowPlatingColors(),
                                              () => ToolWindowManagerService.GetToolWindowPlatingColors());
        }

        private void OnShowPlatingColorsCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowPlatingColors()?.Toggle();
        }

        private Views.ToolWindowParameterTableRackingCorrection toolWindowParameterTableRackingCorrection;

        [AutoResetProperty]
        private ActionRibbonCommand showRackingCorrectionCommand;
        public ActionRibbonCommand ShowRackingCorrectionCommand
        {
            get
            {
                if (showRackingCorrectionCommand == null)
                {
                    showRackingCorrectionCommand = new ActionRibbonCommand(OnShowRackingCorrectionCommandExecute, OnShowRackingCorrectionCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableRackingCorrection, showRackingCorrectionCommand);
                }
                return showRackingCorrectionCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the racking correction table window exists and is open.
        /// </summary>
        private bool OnShowRackingCorrectionCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableRackingCorrection(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableRackingCorrection());
        }

        private void OnShowRackingCorrectionCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableRackingCorrection()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showReclaimingCommand;
        public ActionRibbonCommand ShowReclaimingCommand
        {
            get
            {
                if (showReclaimingCommand == null)
                {
                    showReclaimingCommand = new ActionRibbonCommand(OnShowReclaimingCommandExecute, OnShowReclaimingCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableReclaiming, showReclaimingCommand);
                }
                return showReclaimingCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the reclaiming table window exists and is open.
        /// </summary>
        private bool OnShowReclaimingCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableReclaiming(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableReclaiming());
        }

        private void OnShowReclaimingCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableReclaiming()?.Toggle();
        }

        /// <summary>
        /// The one search-and-replace dialog currently shown, or null; set by the execute handler
        /// and cleared by the Closing handler.
        /// </summary>
        private Dialogs.ISearchAndReplaceDialog searchAndReplaceDialog;
        [AutoResetProperty]
        private ActionRibbonCommand showSearchAndReplaceCommand;
        public ActionRibbonCommand ShowSearchAndReplaceCommand
        {
            get
            {
                if (showSearchAndReplaceCommand == null)
                {
                    showSearchAndReplaceCommand = new ActionRibbonCommand(OnShowSearchAndReplaceCommandExecute, OnShowSearchAndReplaceCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowSearchAndReplace, showSearchAndReplaceCommand);
                }
                return showSearchAndReplaceCommand;
            }
        }

        /// <summary>
        /// Never shown as checked. The command is enabled only while the active view exists and is
        /// a symbol view; with no active view it is disabled.
        /// </summary>
        private bool OnShowSearchAndReplaceCommandCanExecute(object obj)
        {
            var checkableCommandParameter = obj as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                checkableCommandParameter.IsChecked = false;
                checkableCommandParameter.Handled = true;
            }

            var currentActiveView = ViewManager.CurrentActiveView;
            if (currentActiveView == null)
            {
                return false;
            }

            return currentActiveView.ViewType == ViewType.SymbolView;
        }

        /// <summary>
        /// The first execution creates the dialog, initialises it with the active view's state
        /// data, subscribes to Closing and shows it without blocking, owned by the main window.
        /// While it stays open, later executions only point the existing dialog at the state data
        /// of the now active view.
        /// </summary>
        private void OnShowSearchAndReplaceCommandExecute()
        {
            if (searchAndReplaceDialog == null)
            {
                searchAndReplaceDialog = DependencyInjectionFactory.GetInstance<ISearchAndReplaceDialog>();
                // The cast uses as, so a view whose data is not IStateDataBase hands null to Init;
                // the same applies to ActivateState below.
                var stateData = ViewManager.CurrentActiveView.Data as IStateDataBase;
                searchAndReplaceDialog.Init(stateData);
                searchAndReplaceDialog.Closing += OnSearchAndReplaceDialogClosing;
                searchAndReplaceDialog.DoNonModal(Application.Current.MainWindow);
                return;
            }

            var activeStateData = ViewManager.CurrentActiveView.Data as IStateDataBase;
            searchAndReplaceDialog.ActivateState(activeStateData);
        }

        /// <summary>
        /// Unsubscribes before cleanup and then drops the reference, so the next execute builds a
        /// fresh dialog instead of reusing the closed one.
        /// </summary>
        private void OnSearchAndReplaceDialogClosing(object sender, EventArgs e)
        {
            searchAndReplaceDialog.Closing -= OnSearchAndReplaceDialogClosing;
            searchAndReplaceDialog.Cleanup();
            searchAndReplaceDialog = null;
        }

        [AutoResetProperty]
        private ActionRibbonCommand deleteSelectionCommand;
        public ActionRibbonCommand DeleteSelectionCommand
        {
            get
            {
                if (deleteSelectionCommand == null)
                {
                    deleteSelectionCommand = new ActionRibbonCommand(OnDeleteSelectionCommandExecute, OnDeleteSelectionCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DeleteSelection, deleteSelectionCommand);
                }
                return deleteSelectionCommand;
            }
        }

        /// <summary>
        /// Never shown as checked; enabled only when the active view's data is state data that
        /// reports a selection, and disabled when there is no active view or its data is of another
        /// type.
        /// </summary>
        private bool OnDeleteSelectionCommandCanExecute(object obj)
        {
            var checkableCommandParameter = obj as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                checkableCommandParameter.IsChecked = false;
                checkableCommandParameter.Handled = true;
            }

            return (ViewManager.CurrentActiveView?.Data as IStateDataBase)?.IsSelected ?? false;
        }

        /// <summary>
        /// Removal happens only when the active view implements ISymbolView; for any other view the
        /// command does nothing.
        /// </summary>
        private void OnDeleteSelectionCommandExecute()
        {
            (ViewManager.CurrentActiveView as ISymbolView)?.Remove();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showShapeAttributesCommand;
        public ActionRibbonCommand ShowShapeAttributesCommand
        {
            get
            {
                if (showShapeAttributesCommand == null)
                {
                    showShapeAttributesCommand = new ActionRibbonCommand(OnShowShapeAttributesCommandExecute, OnShowShapeAttributesCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeAttributes, showShapeAttributesCommand);
                }
                return showShapeAttributesCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the shape attribute symbols window exists and is open.
        /// </summary>
        private bool OnShowShapeAttributesCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowShapeAttributeSymbols(),
                                              () => ToolWindowManagerService.GetToolWindowShapeAttributeSymbols());
        }

        private void OnShowShapeAttributesCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowShapeAttributeSymbols()?.Toggle();
        }

        private Views.ToolWindowShapes toolWindowShapes;

        [AutoResetProperty]
        private ActionRibbonCommand showShapesCommand;
        public ActionRibbonCommand ShowShapesCommand
        {
            get
            {
                if (showShapesCommand == null)
                {
                    showShapesCommand = new ActionRibbonCommand(OnShowShapesCommandExecute, OnShowShapesCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapes, showShapesCommand);
                }
                return showShapesCommand;
            }
        }

        private bool OnShowShapesCommandCanExecute(object obj)
        {
            return false;
        }

        private void OnShowShapesCommandExecute()
        {
            ((IToolWindowBase)ToolWindowManagerService.GetToolWindowShapes())?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showSintralFunctionCallsCommand;
        public ActionRibbonCommand ShowSintralFunctionCallsCommand
        {
            get
            {
                if (showSintralFunctionCallsCommand == null)
                {
                    showSintralFunctionCallsCommand = new ActionRibbonCommand(OnShowSintralFunctionCallsCommandExecute, OnShowSintralFunctionCallsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableSintralFunctionsCall, showSintralFunctionCallsCommand);
                }
                return showSintralFunctionCallsCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the Sintral functions call table window exists and is open.
        /// </summary>
        private bool OnShowSintralFunctionCallsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableSintralFunctionsCall(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableSintralFunctionsCall());
        }

        private void OnShowSintralFunctionCallsCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableSintralFunctionsCall()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showSintralFunctionsCommand;
        public ActionRibbonCommand ShowSintralFunctionsCommand
        {
            get
            {
                if (showSintralFunctionsCommand == null)
                {
                    showSintralFunctionsCommand = new ActionRibbonCommand(OnShowSintralFunctionsCommandExecute, OnShowSintralFunctionsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableSintralFunctions, showSintralFunctionsCommand);
                }
                return showSintralFunctionsCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the Sintral functions table window exists and is open.
        /// </summary>
        private bool OnShowSintralFunctionsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableSintralFunctions(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableSintralFunctions());
        }

        private void OnShowSintralFunctionsCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableSintralFunctions()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showSintralPrintsCommand;
        public ActionRibbonCommand ShowSintralPrintsCommand
        {
            get
            {
                if (showSintralPrintsCommand == null)
                {
                    showSintralPrintsCommand = new ActionRibbonCommand(OnShowSintralPrintsCommandExecute, OnShowSintralPrintsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableSintralPrint, showSintralPrintsCommand);
                }
                return showSintralPrintsCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the Sintral print table window exists and is open.
        /// </summary>
        private bool OnShowSintralPrintsCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableSintralPrint(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableSintralPrint());
        }

        private void OnShowSintralPrintsCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableSintralPrint()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showStitchLengthCommand;
        public ActionRibbonCommand ShowStitchLengthCommand
        {
            get
            {
                if (showStitchLengthCommand == null)
                {
                    showStitchLengthCommand = new ActionRibbonCommand(OnShowStitchLengthCommandExecute, OnShowStitchLengthCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableStitchLength, showStitchLengthCommand);
                }
                return showStitchLengthCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the stitch length table window exists and is open.
        /// </summary>
        private bool OnShowStitchLengthCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableStitchLength(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableStitchLength());
        }

        private void OnShowStitchLengthCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableStitchLength()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showStitchLengthSecondCommand;
        public ActionRibbonCommand ShowStitchLengthSecondCommand
        {
            get
            {
                if (showStitchLengthSecondCommand == null)
                {
                    showStitchLengthSecondCommand = new ActionRibbonCommand(OnShowStitchLengthSecondCommandExecute, OnShowStitchLengthSecondCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableStitchLengthSecond, showStitchLengthSecondCommand);
                }
                return showStitchLengthSecondCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the second stitch length table window exists and is open.
        /// </summary>
        private bool OnShowStitchLengthSecondCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableStitchLengthSecond(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableStitchLengthSecond());
        }

        private void OnShowStitchLengthSecondCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableStitchLengthSecond()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showTakeDownAuxiliaryCommand;
        public ActionRibbonCommand ShowTakeDownAuxiliaryCommand
        {
            get
            {
                if (showTakeDownAuxiliaryCommand == null)
                {
                    showTakeDownAuxiliaryCommand = new ActionRibbonCommand(OnShowTakeDownAuxiliaryCommandExecute, OnShowTakeDownAuxiliaryCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableTakeDownAuxiliary, showTakeDownAuxiliaryCommand);
                }
                return showTakeDownAuxiliaryCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the auxiliary take-down table window exists and is open.
        /// </summary>
        private bool OnShowTakeDownAuxiliaryCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableTakeDownAuxiliary(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableTakeDownAuxiliary());
        }

        private void OnShowTakeDownAuxiliaryCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableTakeDownAuxiliary()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showTakeDownMainCommand;
        public ActionRibbonCommand ShowTakeDownMainCommand
        {
            get
            {
                if (showTakeDownMainCommand == null)
                {
                    showTakeDownMainCommand = new ActionRibbonCommand(OnShowTakeDownMainCommandExecute, OnShowTakeDownMainCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableTakeDownMain, showTakeDownMainCommand);
                }
                return showTakeDownMainCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the main take-down table window exists and is open.
        /// </summary>
        private bool OnShowTakeDownMainCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableTakeDownMain(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableTakeDownMain());
        }

        private void OnShowTakeDownMainCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableTakeDownMain()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showTechnicalProcessingCommand;
        public ActionRibbonCommand ShowTechnicalProcessingCommand
        {
            get
            {
                if (showTechnicalProcessingCommand == null)
                {
                    showTechnicalProcessingCommand = new ActionRibbonCommand(OnShowTechnicalProcessingCommandExecute, OnShowTechnicalProcessingCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTechnicalProcessingControl, showTechnicalProcessingCommand);
                }
                return showTechnicalProcessingCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the technical processing window exists and is open.
        /// </summary>
        private bool OnShowTechnicalProcessingCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowTechnicalProcessingControl(),
                                              () => ToolWindowManagerService.GetToolWindowTechnicalProcessingControl());
        }

        private void OnShowTechnicalProcessingCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowTechnicalProcessingControl()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showToolWindowsCommand;
        public ActionRibbonCommand ShowToolWindowsCommand
        {
            get
            {
                if (showToolWindowsCommand == null)
                {
                    showToolWindowsCommand = new ActionRibbonCommand(OnShowToolWindowsCommandExecute, OnShowToolWindowsCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowAllToolwindows, showToolWindowsCommand);
                }
                return showToolWindowsCommand;
            }
        }

        private bool OnShowToolWindowsCommandCanExecute(object obj)
        {
            return true;
        }

        private void OnShowToolWindowsCommandExecute()
        {
        }

        [AutoResetProperty]
        private ActionRibbonCommand showYarnDefinitionCommand;
        /// <summary>
        /// The yarn definition command is initialised from LanvemexCommands.ShowShapeMeasureYarns,
        /// the same command whose Tag supplies the yarn definition window's image key.
        /// </summary>
        public ActionRibbonCommand ShowYarnDefinitionCommand
        {
            get
            {
                if (showYarnDefinitionCommand == null)
                {
                    showYarnDefinitionCommand = new ActionRibbonCommand(OnShowYarnDefinitionCommandExecute, OnShowYarnDefinitionCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowShapeMeasureYarns, showYarnDefinitionCommand);
                }
                return showYarnDefinitionCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the yarn definition window exists and is open; executing
        /// through the service can create that window lazily.
        /// </summary>
        private bool OnShowYarnDefinitionCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowYarnDefinition(),
                                              () => ToolWindowManagerService.GetToolWindowYarnDefinition());
        }

        private void OnShowYarnDefinitionCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowYarnDefinition()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showYarnMeasureWheelCommand;
        public ActionRibbonCommand ShowYarnMeasureWheelCommand
        {
            get
            {
                if (showYarnMeasureWheelCommand == null)
                {
                    showYarnMeasureWheelCommand = new ActionRibbonCommand(OnShowYarnMeasureWheelCommandExecute, OnShowYarnMeasureWheelCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableYarnMeasureWheel, showYarnMeasureWheelCommand);
                }
                return showYarnMeasureWheelCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the yarn measure wheel table window exists and is open.
        /// </summary>
        private bool OnShowYarnMeasureWheelCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableYarnMeasureWheel(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableYarnMeasureWheel());
        }

        private void OnShowYarnMeasureWheelCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableYarnMeasureWheel()?.Toggle();
        }

        private Views.ToolWindowParameterTableYarnToColorAssignment toolWindowParameterTableYarnToColorAssignment;

        [AutoResetProperty]
        private ActionRibbonCommand showYarnToColorAssignmentCommand;
        public ActionRibbonCommand ShowYarnToColorAssignmentCommand
        {
            get
            {
                if (showYarnToColorAssignmentCommand == null)
                {
                    showYarnToColorAssignmentCommand = new ActionRibbonCommand(OnShowYarnToColorAssignmentCommandExecute, OnShowYarnToColorAssignmentCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableYarnToColorAssignment, showYarnToColorAssignmentCommand);
                }
                return showYarnToColorAssignmentCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the yarn-to-color assignment window exists and is open.
        /// </summary>
        private bool OnShowYarnToColorAssignmentCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableYarnToColorAssignment(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableYarnToColorAssignment());
        }

        private void OnShowYarnToColorAssignmentCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableYarnToColorAssignment()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showYciCommand;
        public ActionRibbonCommand ShowYciCommand
        {
            get
            {
                if (showYciCommand == null)
                {
                    showYciCommand = new ActionRibbonCommand(OnShowYciCommandExecute, OnShowYciCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableYCI, showYciCommand);
                }
                return showYciCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the Yci table window exists and is open.
        /// </summary>
        private bool OnShowYciCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableYci(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableYci());
        }

        private void OnShowYciCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableYci()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showYdiCommand;
        public ActionRibbonCommand ShowYdiCommand
        {
            get
            {
                if (showYdiCommand == null)
                {
                    showYdiCommand = new ActionRibbonCommand(OnShowYdiCommandExecute, OnShowYdiCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableYDI, showYdiCommand);
                }
                return showYdiCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the Ydi table window exists and is open.
        /// </summary>
        private bool OnShowYdiCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableYdi(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableYdi());
        }

        private void OnShowYdiCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableYdi()?.Toggle();
        }

        [AutoResetProperty]
        private ActionRibbonCommand showYpiCommand;
        public ActionRibbonCommand ShowYpiCommand
        {
            get
            {
                if (showYpiCommand == null)
                {
                    showYpiCommand = new ActionRibbonCommand(OnShowYpiCommandExecute, OnShowYpiCommandCanExecute);
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableYPI, showYpiCommand);
                }
                return showYpiCommand;
            }
        }

        /// <summary>
        /// Check state follows whether the Ypi table window exists and is open.
        /// </summary>
        private bool OnShowYpiCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowParameterTableYpi(),
                                              () => ToolWindowManagerService.GetToolWindowParameterTableYpi());
        }

        private void OnShowYpiCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowParameterTableYpi()?.Toggle();
        }

        private ToolWindowPlatingColors toolWindowPlatingColors;
        [AutoResetProperty]
        private ActionRibbonCommand showShapeLineDetailsViewCommand;
        /// <summary>
        /// Built on first read through the null-coalescing operator; unlike the global data
        /// commands it uses separate graphics for the small and large images, each rendered at its
        /// own size.
        /// </summary>
        public ActionRibbonCommand ShowShapeLineDetailsViewCommand
        {
            get
            {
                return showShapeLineDetailsViewCommand ??
                    (showShapeLineDetailsViewCommand = new ActionRibbonCommand(OnShowShapeLineDetailViewCommandExecute, OnShowShapeLineDetailViewCommandCanExecute)
                    {
                        LabelTranslationKey = "ShowShapeLineDetailsViewCommand",
                        ScreenTipDescriptionTranslationKey = "ShowShapeLineDetailsViewCommand",
                        ImageSourceSmall = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("ShapeLineDetailView16", false), 16, 16),
                        ImageSourceSmallKey = "ShapeLineDetailView16",
                        ImageSourceLarge = BrushExtension.CreateBitmap(ImageLibrary.LoadVectorGraphic("ShapeLineDetailView32", false), 32, 32),
                        ImageSourceLargeKey = "ShapeLineDetailView32"
                    });
            }
        }

        /// <summary>
        /// Check state follows whether the shape line details window exists and is open; executing
        /// can create it, including its eagerly initialised controller.
        /// </summary>
        private bool OnShowShapeLineDetailViewCommandCanExecute(object obj)
        {
            return HandleToolWindowCanExecute(obj,
                                              () => ToolWindowManagerService.ExistToolWindowShapeLineDetailsView(),
                                              () => ToolWindowManagerService.GetToolWindowShapeLineDetailsView());
        }

        private void OnShowShapeLineDetailViewCommandExecute()
        {
            ToolWindowManagerService.GetToolWindowShapeLineDetailsView()?.Toggle();
        }

        #endregion Properties not involved in SerializerProperties

        /// <summary>
        /// Teardown order matters: the name dictionaries are emptied, then every docked tool window
        /// is closed, those implementing ICleanup are cleaned up, all of them are removed from the
        /// dock site, and the document views are closed. Only then is the dock site reference
        /// dropped and the base class cleaned up.
        /// </summary>
        public override void Cleanup()
        {
            ToolWindowsSerializationName.Clear();
            ToolWindowsShowCommands.Clear();

            if (BaseDockSite != null)
            {
                foreach (var toolWindow in BaseDockSite.ToolWindows)
                {
                    toolWindow.Close();
                }

                foreach (var item in BaseDockSite.ToolWindows.OfType<ICleanup>())
                {
                    item.Cleanup();
                }

                // Removal runs over a ToList snapshot because removing items from the collection
                // while enumerating it directly would invalidate the enumerator.
                foreach (var toolWindow in BaseDockSite.ToolWindows.ToList())
                {
                    BaseDockSite.ToolWindows.Remove(toolWindow);
                }
                // Alle Dokument-Fenster schließen
                ViewManager.CloseAllActiveViews(null);
            }
            // The field is cleared rather than the property, so the setter does not run: the view
            // manager keeps its own dock site reference and no dock site settings are applied.
            baseDockSite = null;

            base.Cleanup();
        }

        /// <summary>
        /// Common registration step for every tool window: it sets the name that layout saving,
        /// ShowAndDockToolWindow and the name dictionaries use, the content, the small image key,
        /// and the same binding for title and tooltip, then adds the window to the dock site. A
        /// null window is ignored; a null BaseDockSite makes the final Add throw, which is why lazy
        /// window getters need the dock site assigned first.
        /// </summary>
        public void InitToolWindow<T>(ToolWindowBase<T> toolWindow, string name, object content, string imageSourceSmallKey, System.Windows.Data.BindingBase titleBinding) where T : ICleanup
        {
            if (toolWindow == null)
            {
                return;
            }

            toolWindow.Name = name;
            toolWindow.Content = content;
            toolWindow.ImageSourceSmallKey = imageSourceSmallKey;
            toolWindow.SetBinding(ToolWindow.TitleProperty, titleBinding);
            toolWindow.SetBinding(ToolWindow.ToolTipProperty, titleBinding);

            BaseDockSite.ToolWindows.Add(toolWindow);
        }

        /// <summary>
        /// Replays a saved layout: each saved show command runs with a null parameter while
        /// IsWindowsRearranging keeps open windows open, then the windows recorded as selected are
        /// activated by unique id, and the flags are reset. Activation comes after every window is
        /// open, so the last activated id ends up focused. Ids with no matching window are skipped.
        /// </summary>
        public void RestoreToolWindowsLayout()
        {
            IsWindowsRearranging = true;
            // Letting tool windows go back to the auto-hide state is enabled only for the length
            // of the restore and switched off again at the end.
            BaseDockSite.CanToolWindowsRestoreToAutoHideState = true;

            foreach (var toolWindowEntry in DeserializationToolWindowsDictionary)
            {
                toolWindowEntry.Value.Execute(null);
            }

            foreach (var selectedToolWindowUid in SelectedToolWindowUids)
            {
                BaseDockSite.ToolWindows.FirstOrDefault(itm => itm.UniqueId == selectedToolWindowUid)?.Activate();
            }

            BaseDockSite.CanToolWindowsRestoreToAutoHideState = false;
            IsWindowsRearranging = false;
        }

        /// <summary>
        /// Registers the serialization names of the tool windows with null values. Add throws on a
        /// key that is already present, so calling this twice without Cleanup in between raises an
        /// ArgumentException; overriding subclasses can add their own names.
        /// </summary>
        protected virtual void InitToolWindowCollection()
        {
            ToolWindowsSerializationName.Add("toolWindowPatternColors", null);
            ToolWindowsSerializationName.Add("toolWindowPlatingColors", null);
            ToolWindowsSerializationName.Add("toolWindowMultiSystemColors", null);
            ToolWindowsSerializationName.Add("toolWindowCarriageSpeedTable", null);
            ToolWindowsSerializationName.Add("toolWindowCyclesTable", null);
            ToolWindowsSerializationName.Add("toolWindowStitchLengthTable", null);
            ToolWindowsSerializationName.Add("toolWindowStitchLengthSecondTable", null);
            ToolWindowsSerializationName.Add("toolWindowReclaimingTable", null);
            ToolWindowsSerializationName.Add("toolWindowTakedownMainTable", null);
            ToolWindowsSerializationName.Add("toolWindowTakedownAuxTable", null);
            ToolWindowsSerializationName.Add("toolWindowRackingCorrectionTable", null);
            ToolWindowsSerializationName.Add("toolWindowYciTable", null);
            ToolWindowsSerializationName.Add("toolWindowYdiTable", null);
            ToolWindowsSerializationName.Add("toolWindowYpiTable", null);
            ToolWindowsSerializationName.Add("toolWindowSintralFunctionsCall", null);
            ToolWindowsSerializationName.Add("toolWindowSintralFunctions", null);
            ToolWindowsSerializationName.Add("toolWindowSintralPrint", null);
            ToolWindowsSerializationName.Add("toolWindowKnittingElementSymbols", null);
            ToolWindowsSerializationName.Add("toolWindowNeedleActionSymbols", null);
            ToolWindowsSerializationName.Add("toolWindowShapeAttributeSymbols", null);
            ToolWindowsSerializationName.Add("toolWindowOutput", null);
            ToolWindowsSerializationName.Add("toolWindowFileReport", null);
            ToolWindowsSerializationName.Add("toolWindowGlobalStatusMonitor", null);
            ToolWindowsSerializationName.Add("toolWindowKnittingElements", null);
            ToolWindowsSerializationName.Add("toolWindowWebBrowserControl", null);
            ToolWindowsSerializationName.Add("toolWindowYarnDefinitionControl", null);
            ToolWindowsSerializationName.Add("toolWindowYarnMeasureWheelTable", null);
            ToolWindowsSerializationName.Add("toolWindowParameterTableJacquard", null);
            ToolWindowsSerializationName.Add("toolWindowParameterTableOrder", null);
            ToolWindowsSerializationName.Add("toolWindowParameterTableYarnToColorAssignment", null);
            ToolWindowsSerializationName.Add("toolWindowShapeLineDetailsView", null);
        }

        /// <summary>
        /// Maps serialization names to show commands. Reading each command property here builds the
        /// command on first use. Two entries take their command from the global LanvemexCommands
        /// set rather than from this object; like the other initialiser, a second call without
        /// Cleanup throws on the first duplicate key.
        /// </summary>
        protected virtual void InitToolWindowCollectionCommands()
        {
            ToolWindowsShowCommands.Add("toolWindowPatternColors", ShowPatternColorsCommand);
            ToolWindowsShowCommands.Add("toolWindowPlatingColors", ShowPlatingColorsCommand);
            ToolWindowsShowCommands.Add("toolWindowMultiSystemColors", ShowMultiSystemColorsCommand);
            ToolWindowsShowCommands.Add("toolWindowCarriageSpeedTable", ShowCarriageSpeedCommand);
            ToolWindowsShowCommands.Add("toolWindowCyclesTable", ShowCyclesCommand);
            ToolWindowsShowCommands.Add("toolWindowStitchLengthTable", ShowStitchLengthCommand);
            ToolWindowsShowCommands.Add("toolWindowStitchLengthSecondTable", ShowStitchLengthSecondCommand);
            ToolWindowsShowCommands.Add("toolWindowReclaimingTable", ShowReclaimingCommand);
            ToolWindowsShowCommands.Add("toolWindowTakedownMainTable", ShowTakeDownMainCommand);
            ToolWindowsShowCommands.Add("toolWindowTakedownAuxTable", ShowTakeDownAuxiliaryCommand);
            ToolWindowsShowCommands.Add("toolWindowRackingCorrectionTable", ShowRackingCorrectionCommand);
            ToolWindowsShowCommands.Add("toolWindowYciTable", ShowYciCommand);
            ToolWindowsShowCommands.Add("toolWindowYdiTable", ShowYdiCommand);
            ToolWindowsShowCommands.Add("toolWindowYpiTable", ShowYpiCommand);
            ToolWindowsShowCommands.Add("toolWindowSintralFunctions", ShowSintralFunctionsCommand);
            ToolWindowsShowCommands.Add("toolWindowSintralFunctionsCall", ShowSintralFunctionCallsCommand);
            ToolWindowsShowCommands.Add("toolWindowSintralPrint", ShowSintralPrintsCommand);
            ToolWindowsShowCommands.Add("toolWindowKnittingElementSymbols", ShowKnittingElementSymbolsCommand);
            ToolWindowsShowCommands.Add("toolWindowNeedleActionSymbols", ShowNeedleActionsCommand);
            ToolWindowsShowCommands.Add("toolWindowShapeAttributeSymbols", ShowShapeAttributesCommand);
            ToolWindowsShowCommands.Add("toolWindowDebugOutput", LanvemexCommands.ShowDebugOutput.Command);
            ToolWindowsShowCommands.Add("toolWindowOutput", LanvemexCommands.KeCheck.Command);
            ToolWindowsShowCommands.Add("toolWindowFileReport", ShowFileReportCommand);
            ToolWindowsShowCommands.Add("toolWindowGlobalStatusMonitor", ShowGlobalStatusMonitorCommand);
            ToolWindowsShowCommands.Add("toolWindowKnittingElements", ShowKnittingElementsCommand);
            ToolWindowsShowCommands.Add("toolWindowWebBrowserContent", ShowToolWindowHelpCommand);
            ToolWindowsShowCommands.Add("toolWindowYarnDefinitionControl", ShowYarnDefinitionCommand);
            ToolWindowsShowCommands.Add("toolWindowYarnMeasureWheelTable", ShowYarnMeasureWheelCommand);
            ToolWindowsShowCommands.Add("toolWindowParameterTableJacquard", ShowJacquardCommand);
            ToolWindowsShowCommands.Add("toolWindowParameterTableOrder", ShowOrderCommand);
            ToolWindowsShowCommands.Add("toolWindowParameterTableYarnToColorAssignment", ShowYarnToColorAssignmentCommand);
            ToolWindowsShowCommands.Add("toolWindowShapeLineDetailsView", ShowShapeLineDetailsViewCommand);
        }

        private ICreditController creditController;

        private ViewManager viewManager;

        private ToolWindowTechnicalProcessingControl toolWindowTechnicalProcessingControl;

        private ToolWindowRegions toolWindowRegions;

        private ToolWindowPatternElements toolWindowPatternElements;

        private ToolWindowOutput toolWindowOutput;

        private ToolWindowPatternColors toolWindowPatternColors;

        private ToolWindowShapeAttributeSymbols toolWindowShapeAttributeSymbols;

        private ToolWindowWebBrowserControl toolWindowWebBrowserControl;

        private ToolWindowYarnDefinition toolWindowYarnDefinition;

        private ToolWindowShapeLineDetailsView toolWindowShapeLinesDetailView;

        /// <summary>
        /// Range attribute windows cached per shape by GetToolWindowParameterTableRangeAttribute;
        /// entries are only ever added in the shown code.
        /// </summary>
        readonly Dictionary<ISingleShape, ToolWindowParameterTableRangeAttribute> rangeAttributesToolWindows = new Dictionary<ISingleShape, ToolWindowParameterTableRangeAttribute>();

        /// <summary>
        /// Row-range-mark windows cached per knitting element; RemoveToolWindow closes such a
        /// window but keeps its entry, so it is reused.
        /// </summary>
        readonly Dictionary<IKnittingElementData, ToolWindowParameterTableRowRangeMark> rowRangeMarkToolWindows = new Dictionary<IKnittingElementData, ToolWindowParameterTableRowRangeMark>();

        /// <summary>
        /// Jacquard windows cached per pattern element view model; RemoveToolWindow removes the
        /// entry after cleaning up the window's content.
        /// </summary>
        readonly Dictionary<IPatternElementDataViewModel, ToolWindowParameterTableJacquard> patternElementJacquardToolWindows = new Dictionary<IPatternElementDataViewModel, ToolWindowParameterTableJacquard>();

        /// <summary>
        /// Filled by InitSelectedToolWindowUids and read by RestoreToolWindowsLayout through
        /// SelectedToolWindowUids.
        /// </summary>
        readonly List<Guid> selectedToolWindowUids = new List<Guid>();

        private ToolWindowParameterTableOrder toolWindowParameterTableOrder;

        private ToolWindowParameterTableStitchLength toolWindowParameterTableStitchLength;

        private ToolWindowParameterTableTakeDownAuxiliary toolWindowParameterTableTakeDownAuxiliary;

        private ToolWindowParameterTableTakeDownMain toolWindowParameterTableTakeDownMain;

        private ToolWindowParameterTableYarnMeasureWheel toolWindowParameterTableYarnMeasureWheel;

        private ToolWindowParameterTableYci toolWindowParameterTableYci;

        private ToolWindowParameterTableYdi toolWindowParameterTableYdi;

        private ToolWindowParameterTableYpi toolWindowParameterTableYpi;

        private ToolWindowParameterTableColor toolWindowParameterTableColor;

        private ToolWindowParameterTableRefCycles toolWindowParameterTableRefCycles;

        private ToolWindowParameterTableSintralFunctions toolWindowParameterTableSintralFunctions;

        private ToolWindowParameterTableSintralFunctionsCall toolWindowParameterTableSintralFunctionsCall;

        private ToolWindowParameterTableSintralPrint toolWindowParameterTableSintralPrint;

        private ToolWindowParameterTableStitchLengthSecond toolWindowParameterTableStitchLengthSecond;

        private ToolWindowParameterTableReclaiming toolWindowParameterTableReclaiming;

        private ToolWindowParameterTableJacquard toolWindowParameterTableJacquard;

        private ToolWindowParameterTableCarriageSpeed toolWindowParameterTableCarriageSpeed;

        #endregion Resettable properties
    }
}
