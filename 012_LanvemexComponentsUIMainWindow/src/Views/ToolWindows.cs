/*
 * Declares the main window's docking tool windows, one class per panel. Each derives from
 * ToolWindowBase with the panel's interface as type argument, and implements its own marker
 * interface plus IToolWindowBase. Most classes add nothing but a constructor that hands the host
 * to the base, and explicit IsOpen and Activate members that forward to the inherited ones. Three
 * differ: the yarn consumption window takes its controller in the constructor and starts a
 * calculation on every opening. The shape line and shape mark windows take their panel in the
 * constructor and fix it as InnerContent.
 */
using ActiproSoftware.Windows.Controls.Docking;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.UI.UserControls;


namespace Lanvemex.Components.UI.MainWindow.Views
{
    /// <summary>
    /// Each tool window wraps one panel type, given as the generic argument, and is reached through
    /// its own marker interface. It also re-exposes IsOpen and Activate explicitly through
    /// IToolWindowBase, so callers holding only that interface reach the docking window's own
    /// state. Every class below repeats this shape.
    /// </summary>
    public class ToolWindowOutput : ToolWindowBase<IOutputControl>, IToolWindowOutput, IToolWindowBase
    {
        /// <summary>
        /// Keeps no state of its own; the host goes straight to ToolWindowBase.
        /// </summary>
        public ToolWindowOutput(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        /// <summary>
        /// An explicit interface member cannot be satisfied by the inherited public member alone
        /// when the interface declares it separately, so it forwards to base. Calling IsOpen here
        /// instead of base.IsOpen would recurse only if the cast resolved back to this member; base
        /// keeps it pointing at the docking window.
        /// </summary>
        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                // Reads the inherited IsOpen, so the answer matches the public property callers
                // see on the class.
                return base.IsOpen;
            }
        }

        /// <summary>
        /// Forwards to the docking window's Activate through base, so the call never re-enters this
        /// explicit implementation.
        /// </summary>
        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            // Calls the inherited Activate; this class adds no behaviour on activation.
            base.Activate();
        }
    }

    /// <summary>
    /// Carriage speed table window with ITableCarriageSpeedController as its panel type. Like the
    /// output window, it holds nothing but the host handed to the base constructor.
    /// </summary>
    public class ToolWindowParameterTableCarriageSpeed : ToolWindowBase<ITableCarriageSpeedController>, IToolWindowParameterTableCarriageSpeed, IToolWindowBase
    {
        public ToolWindowParameterTableCarriageSpeed(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                // base.IsOpen here reads ToolWindowBase's property, never this explicit one,
                // because an explicit member is reachable only through the interface.
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            // Runs when code holding only IToolWindowBase activates the window.
            base.Activate();
        }
    }

    /// <summary>
    /// Window for the reference cycle table, typed on ITableCycleController and reached through
    /// IToolWindowParameterTableRefCycles. Its explicit IsOpen and Activate only forward to the
    /// inherited members.
    /// </summary>
    public class ToolWindowParameterTableRefCycles : ToolWindowBase<ITableCycleController>, IToolWindowParameterTableRefCycles, IToolWindowBase
    {
        public ToolWindowParameterTableRefCycles(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            // Forwarding keeps one activation path: the interface call and a direct call on the
            // class end in the same inherited Activate.
            base.Activate();
        }
    }

    /// <summary>
    /// Order table window. Its panel type is the control interface IOrderTableControl rather than a
    /// controller, and InnerContent is not overridden, so the base class supplies the content.
    /// </summary>
    public class ToolWindowParameterTableOrder : ToolWindowBase<IOrderTableControl>, IToolWindowParameterTableOrder, IToolWindowBase
    {
        public ToolWindowParameterTableOrder(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Jacquard table window over IJacquardTableControl. Constructor and explicit members follow
    /// the common shape, so opening and activation behave exactly as ToolWindowBase defines them.
    /// </summary>
    public class ToolWindowParameterTableJacquard : ToolWindowBase<IJacquardTableControl>, IToolWindowParameterTableJacquard, IToolWindowBase
    {
        public ToolWindowParameterTableJacquard(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Color table window typed on IColorTableControl; nothing here reacts to opening, unlike the
    /// yarn consumption window further down.
    /// </summary>
    public class ToolWindowParameterTableColor : ToolWindowBase<IColorTableControl>, IToolWindowParameterTableColor, IToolWindowBase
    {
        public ToolWindowParameterTableColor(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                // Has no setter, so IToolWindowBase offers read-only access to the open state; an
                // explicit implementation must match the interface's accessors.
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Knitting range type table window, with panel type ITableKnittingRangeController. The marker
    /// interface IToolWindowParameterTableKnittingRangeType is the only thing telling it apart from
    /// its neighbours.
    /// </summary>
    public class ToolWindowParameterTableKnittingRangeType : ToolWindowBase<ITableKnittingRangeController>, IToolWindowParameterTableKnittingRangeType, IToolWindowBase
    {
        public ToolWindowParameterTableKnittingRangeType(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Measurement table window over ITableMeasurementController. It keeps only the host, and
    /// IToolWindowBase calls on it land on the inherited IsOpen and Activate.
    /// </summary>
    public class ToolWindowParameterTableMeasurement : ToolWindowBase<ITableMeasurementController>, IToolWindowParameterTableMeasurement, IToolWindowBase
    {
        public ToolWindowParameterTableMeasurement(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Racking correction table window. ITableRackingCorrectionController is the generic argument,
    /// so InnerContent from ToolWindowBase is typed to it.
    /// </summary>
    public class ToolWindowParameterTableRackingCorrection : ToolWindowBase<ITableRackingCorrectionController>, IToolWindowParameterTableRackingCorrection, IToolWindowBase
    {
        public ToolWindowParameterTableRackingCorrection(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                // The value is read on each access and not cached, so it reflects the window's
                // state at the moment of the call.
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Range attribute table window, typed on ITableRangeAttributeController and marked with
    /// IToolWindowParameterTableRangeAttribute; it has no members beyond the common forwarding
    /// ones.
    /// </summary>
    public class ToolWindowParameterTableRangeAttribute : ToolWindowBase<ITableRangeAttributeController>, IToolWindowParameterTableRangeAttribute, IToolWindowBase
    {
        public ToolWindowParameterTableRangeAttribute(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Reclaiming table window over ITableReclaimingController. The constructor takes only the
    /// host, and InnerContent is the one inherited from ToolWindowBase.
    /// </summary>
    public class ToolWindowParameterTableReclaiming : ToolWindowBase<ITableReclaimingController>, IToolWindowParameterTableReclaiming, IToolWindowBase
    {
        public ToolWindowParameterTableReclaiming(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Row range mark table window with ITableRowRangeMarkController as its panel type. The
    /// explicit members read and call the inherited state without adding checks.
    /// </summary>
    public class ToolWindowParameterTableRowRangeMark : ToolWindowBase<ITableRowRangeMarkController>, IToolWindowParameterTableRowRangeMark, IToolWindowBase
    {
        public ToolWindowParameterTableRowRangeMark(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Its panel type is the global function call controller, while the row-level one further down
    /// backs the next window; the two classes differ only in type argument and marker interface.
    /// </summary>
    public class ToolWindowParameterTableSintralFunctions : ToolWindowBase<ITableGlobalSintralFunctionCallController>, IToolWindowParameterTableSintralFunctions, IToolWindowBase
    {
        public ToolWindowParameterTableSintralFunctions(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Pairs with the window above: same shape, but typed on the row function call controller and
    /// reached through its own Call marker interface.
    /// </summary>
    public class ToolWindowParameterTableSintralFunctionsCall : ToolWindowBase<ITableRowSintralFunctionCallController>, IToolWindowParameterTableSintralFunctionsCall, IToolWindowBase
    {
        public ToolWindowParameterTableSintralFunctionsCall(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Print table window. The explicit IsOpen reads the inherited state, so it reports whatever
    /// ToolWindowBase reports for this window.
    /// </summary>
    public class ToolWindowParameterTableSintralPrint : ToolWindowBase<ITableSintralPrintController>, IToolWindowParameterTableSintralPrint, IToolWindowBase
    {
        public ToolWindowParameterTableSintralPrint(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Stitch density table window over IStitchDensityTableControl. Nothing is overridden, so
    /// content, opening and closing are handled entirely by the base class.
    /// </summary>
    public class ToolWindowParameterTableStitchDensity : ToolWindowBase<IStitchDensityTableControl>, IToolWindowParameterTableStitchDensity, IToolWindowBase
    {
        public ToolWindowParameterTableStitchDensity(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Second stitch length table window. Its ITableStitchLengthSecondController panel type and its
    /// marker interface set it apart from ToolWindowParameterTableStitchLength near the end of this
    /// list.
    /// </summary>
    public class ToolWindowParameterTableStitchLengthSecond : ToolWindowBase<ITableStitchLengthSecondController>, IToolWindowParameterTableStitchLengthSecond, IToolWindowBase
    {
        public ToolWindowParameterTableStitchLengthSecond(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Auxiliary take-down table window, typed on ITableTakeDownAuxiliaryController. It and the
    /// main take-down window below share all code except these two types.
    /// </summary>
    public class ToolWindowParameterTableTakeDownAuxiliary : ToolWindowBase<ITableTakeDownAuxiliaryController>, IToolWindowParameterTableTakeDownAuxiliary, IToolWindowBase
    {
        public ToolWindowParameterTableTakeDownAuxiliary(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                // Reachable only after a cast to IToolWindowBase; on a variable of this class
                // type, IsOpen resolves to the inherited public property.
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Main take-down table window with ITableTakeDownMainController as its panel; the host is its
    /// only constructor argument.
    /// </summary>
    public class ToolWindowParameterTableTakeDownMain : ToolWindowBase<ITableTakeDownMainController>, IToolWindowParameterTableTakeDownMain, IToolWindowBase
    {
        public ToolWindowParameterTableTakeDownMain(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Yarn to color assignment table window over IYarnToColorAssignmentTableControl. Activation
    /// through IToolWindowBase calls the inherited Activate directly.
    /// </summary>
    public class ToolWindowParameterTableYarnToColorAssignment : ToolWindowBase<IYarnToColorAssignmentTableControl>, IToolWindowParameterTableYarnToColorAssignment, IToolWindowBase
    {
        public ToolWindowParameterTableYarnToColorAssignment(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Window for the Yci table, typed on IYciTableControl; its members only forward, as in the
    /// other table windows.
    /// </summary>
    public class ToolWindowParameterTableYci : ToolWindowBase<IYciTableControl>, IToolWindowParameterTableYci, IToolWindowBase
    {
        public ToolWindowParameterTableYci(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Window for the Ydi table, typed on IYdiTableControl, with the same forwarding shape.
    /// </summary>
    public class ToolWindowParameterTableYdi : ToolWindowBase<IYdiTableControl>, IToolWindowParameterTableYdi, IToolWindowBase
    {
        public ToolWindowParameterTableYdi(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Window for the Ypi table. Unlike the Yci and Ydi windows, its panel type is a controller
    /// interface, ITableYpiController.
    /// </summary>
    public class ToolWindowParameterTableYpi : ToolWindowBase<ITableYpiController>, IToolWindowParameterTableYpi, IToolWindowBase
    {
        public ToolWindowParameterTableYpi(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// The only window that takes its controller in the constructor and acts on opening: each time
    /// it opens, the yarn consumption calculation starts again.
    /// </summary>
    public class ToolWindowYarnConsumption : ToolWindowBase<IYarnConsumptionController>, IToolWindowYarnConsumption, IToolWindowBase
    {
        /// <summary>
        /// The controller is stored after the base constructor returns, so it is still null while
        /// that constructor runs.
        /// </summary>
        public ToolWindowYarnConsumption(IToolWindowHost toolWindowHost, IYarnConsumptionController controller) : base(toolWindowHost)
        {
            YarnConsumptionController = controller;
        }

        /// <summary>
        /// Read-only and set once; OnOpened and the InnerContent override both use this same
        /// instance.
        /// </summary>
        public IYarnConsumptionController YarnConsumptionController { get; }

        /// <summary>
        /// The delay host holds the controller's view, so the window's content is the controller
        /// given to the constructor; its view is made first (Init) where the window was never shown.
        /// </summary>
        public override IYarnConsumptionController InnerContent
        {
            // Content must be a ToolWindowContentDelayHostControl, or the cast throws
            // InvalidCastException. ShowContent runs on every read of InnerContent, not only the
            // first.
            get
            {
                ((ToolWindowContentDelayHostControl)Content).ShowContent();
                // Returns the constructor's controller, whatever Content holds.
                return YarnConsumptionController;
            }
        }

        /// <summary>
        /// Starts the calculation on every opening, including a reopening after a close; nothing
        /// here stops it on closing.
        /// </summary>
        public override void OnOpened(DockingWindowEventArgs dockingWindowEventArgs)
        {
            // The base handling runs first so the window counts as open before the calculation is
            // started from it.
            base.OnOpened(dockingWindowEventArgs);
            // The null check keeps opening from failing when no controller was supplied; the
            // window then opens without calculating.
            YarnConsumptionController?.StartYarnCalculation();
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                // Unaffected by the calculation: the window reports its open state from the
                // inherited property whether or not StartYarnCalculation ran.
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Plating color selection window, typed on IPlatingColorSelectionControl. It is distinct from
    /// ToolWindowPlatingColors further down, which hosts IPlatingColorControl.
    /// </summary>
    public class ToolWindowPlatingColorsSelection : ToolWindowBase<IPlatingColorSelectionControl>, IToolWindowPlatingColorsSelection, IToolWindowBase
    {
        public ToolWindowPlatingColorsSelection(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Region management window over IRegionManagementControl, reached through IToolWindowRegions;
    /// it keeps no state beyond what ToolWindowBase keeps.
    /// </summary>
    public class ToolWindowRegions : ToolWindowBase<IRegionManagementControl>, IToolWindowRegions, IToolWindowBase
    {
        public ToolWindowRegions(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Pattern color window with IPatternColorControl as its panel; constructor and explicit
    /// members match the common pattern.
    /// </summary>
    public class ToolWindowPatternColors : ToolWindowBase<IPatternColorControl>, IToolWindowPatternColors, IToolWindowBase
    {
        public ToolWindowPatternColors(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Pattern element list window, typed on IPatternElementListControl and exposed through
    /// IToolWindowPatternElements.
    /// </summary>
    public class ToolWindowPatternElements : ToolWindowBase<IPatternElementListControl>, IToolWindowPatternElements, IToolWindowBase
    {
        public ToolWindowPatternElements(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Plating color window over IPlatingColorControl; the selection window above uses the related
    /// panel type.
    /// </summary>
    public class ToolWindowPlatingColors : ToolWindowBase<IPlatingColorControl>, IToolWindowPlatingColors, IToolWindowBase
    {
        public ToolWindowPlatingColors(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Shape attribute symbol window, typed on IShapeAttributeSymbolsControl. It is the last of the
    /// plain windows before the two that take their panel in the constructor.
    /// </summary>
    public class ToolWindowShapeAttributeSymbols : ToolWindowBase<IShapeAttributeSymbolsControl>, IToolWindowShapeAttributeSymbols, IToolWindowBase
    {
        public ToolWindowShapeAttributeSymbols(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Like the shape mark window below, the panel comes in through the constructor and replaces
    /// InnerContent through an override, instead of being supplied by the base class.
    /// </summary>
    public class ToolWindowShapeLineProperties : ToolWindowBase<IShapeLinePropertiesController>, IToolWindowShapeLineProperties, IToolWindowBase
    {
        /// <summary>
        /// The panel is assigned after base(toolWindowHost) returns, so InnerContent is null for as
        /// long as the base constructor runs.
        /// </summary>
        public ToolWindowShapeLineProperties(IToolWindowHost toolWindowHost, IShapeLinePropertiesController shapeLinePropertiesController) : base(toolWindowHost)
        {
            InnerContent = shapeLinePropertiesController;
        }

        /// <summary>
        /// Getter-only, so the panel is fixed for the window's lifetime once the constructor
        /// assigns it.
        /// </summary>
        public override IShapeLinePropertiesController InnerContent { get; }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                // Forwards like the other windows; the constructor-supplied panel plays no part in
                // the open state.
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    public class ToolWindowShapeMarkProperties : ToolWindowBase<IShapeMarkPropertiesController>, IToolWindowShapeMarkProperties, IToolWindowBase
    {
        /// <summary>
        /// Same order as the line properties window: the base constructor runs first, and
        /// InnerContent gets the mark controller only afterwards.
        /// </summary>
        public ToolWindowShapeMarkProperties(IToolWindowHost toolWindowHost, IShapeMarkPropertiesController shapeMarkPropertiesController) : base(toolWindowHost)
        {
            InnerContent = shapeMarkPropertiesController;
        }

        /// <summary>
        /// Getter-only override: the mark properties controller given to the constructor is the
        /// panel for as long as the window exists.
        /// </summary>
        public override IShapeMarkPropertiesController InnerContent { get; }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Shape list window with IShapeListControl as its panel, built from the host alone.
    /// </summary>
    public class ToolWindowShapes : ToolWindowBase<IShapeListControl>, IToolWindowShapes, IToolWindowBase
    {
        public ToolWindowShapes(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// First stitch length table window, with panel type ITableStitchLengthController; the second
    /// stitch length window above uses a separate controller interface.
    /// </summary>
    public class ToolWindowParameterTableStitchLength : ToolWindowBase<ITableStitchLengthController>, IToolWindowParameterTableStitchLength, IToolWindowBase
    {
        public ToolWindowParameterTableStitchLength(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                // base binds to the inherited member at compile time, so declaring a new IsOpen in
                // this class would not redirect this call.
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Technical processing window over ITechnicalProcessingControl; opening it triggers nothing
    /// here, unlike the yarn consumption window.
    /// </summary>
    public class ToolWindowTechnicalProcessingControl : ToolWindowBase<ITechnicalProcessingControl>, IToolWindowTechnicalProcessingControl, IToolWindowBase
    {
        public ToolWindowTechnicalProcessingControl(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Web browser window, typed on IWebControl and marked with IToolWindowWebBrowserControl; it
    /// has only forwarding members.
    /// </summary>
    public class ToolWindowWebBrowserControl : ToolWindowBase<IWebControl>, IToolWindowWebBrowserControl, IToolWindowBase
    {
        public ToolWindowWebBrowserControl(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            // Activation passes straight through; the web panel gets no extra call here.
            base.Activate();
        }
    }

    /// <summary>
    /// Yarn carrier window over IYarnCarrierTableControl. Its marker interface
    /// IToolWindowYarnCarrierEdition names the window, and the generic argument names the panel.
    /// </summary>
    public class ToolWindowYarnCarrierEdition : ToolWindowBase<IYarnCarrierTableControl>, IToolWindowYarnCarrierEdition, IToolWindowBase
    {
        public ToolWindowYarnCarrierEdition(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Yarn measure wheel table window, typed on ITableYarnMeasureWheelController, with the common
    /// forwarding members.
    /// </summary>
    public class ToolWindowParameterTableYarnMeasureWheel : ToolWindowBase<ITableYarnMeasureWheelController>, IToolWindowParameterTableYarnMeasureWheel, IToolWindowBase
    {
        public ToolWindowParameterTableYarnMeasureWheel(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            base.Activate();
        }
    }

    /// <summary>
    /// Yarn definition window; its panel type is ITableYarnController, while its marker interface
    /// is IToolWindowYarnDefinition.
    /// </summary>
    public class ToolWindowYarnDefinition : ToolWindowBase<ITableYarnController>, IToolWindowYarnDefinition, IToolWindowBase
    {
        public ToolWindowYarnDefinition(IToolWindowHost toolWindowHost) : base(toolWindowHost)
        {
        }

        bool Lanvemex.Components.UI.MainWindow.IToolWindowBase.IsOpen
        {
            get
            {
                return base.IsOpen;
            }
        }

        void Lanvemex.Components.UI.MainWindow.IToolWindowBase.Activate()
        {
            // Like every Activate here, forwards to the inherited Activate and adds nothing of its
            // own.
            base.Activate();
        }
    }
}
