using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.MainWindow;
using Lanvemex.Components.UI.MainWindow.Views;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.UI.Views;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.ViewModelFactory;

#pragma warning disable 1591

namespace Lanvemex.Components.UI.Services
{
    /// <summary>
    /// Outcome of the BeginStartTechnicProcess overloads. The numbers are assigned explicitly, so
    /// reordering the members keeps their values.
    /// </summary>
    public enum AsynchronousResult
    {
        /// <summary>
        /// Success is 0, so default(AsynchronousResult) and an unassigned field of this type read
        /// as Success, not as Failed or InProgress.
        /// </summary>
        Success = 0, InProgress = 1, Failed = 2
    }

    /// <summary>
    /// GuidAttribute fixes this interface's Type.GUID and COM identity. Changing the value changes
    /// the identity that anything keyed on it sees.
    /// </summary>
    [Guid("CEDF6583-F674-45A3-BCF2-4C4D80B2CC27")]
    [Singleton]
    public interface IApplicationService
    {
        /// <summary>
        /// The five sub-service properties are get-only, so the implementation supplies them and
        /// callers cannot replace them through this interface.
        /// </summary>
        IRegionService RegionService { get; }

        IShapeService ShapeService { get;}

        ITechnicService TechnicService { get; }

        IToolWindowManagerService ToolWindowManagerService { get; }

        IViewManagerService ViewManagerService { get; }

        /// <summary>
        /// Takes no arguments, so the call only signals the change; the caller passes no details
        /// about the new window.
        /// </summary>
        void ApplicationMainWindowChanged();

        /// <summary>
        /// The command arrives as one raw string; this contract defines no parsing or result.
        /// </summary>
        void ConsoleExecute(string cmd);

        /// <summary>
        /// The thumbnail window, which shows the previews of design regions and technic states.
        /// </summary>
        IThumbnailWindow ThumbnailWindow();
    }

    /// <summary>
    /// The previews of design regions and technic states, looked up by the state they show.
    /// </summary>
    public interface IThumbnailWindow
    {
        /// <summary>
        /// Drops the preview of that region or state.
        /// </summary>
        void ClearPreview(object source);
    }

    /// <summary>
    /// Region-level edits. All members except AddSingleShapeToRegion take the owning IPatternData
    /// as the first argument.
    /// </summary>
    public interface IRegionService
    {
        void ChangeKnittingTechnologyTo(IPatternData patternData, IDesignRegionData regionData, Components.Data.PatternData.KnittingTechnology knittingTechnology);

        void DuplicateRegion(IPatternData patternData, IDesignRegionData regionData);

        /// <summary>
        /// Unlike ChangeKnittingTechnologyTo, this takes no KnittingTechnology, so the caller does
        /// not choose the new technology through this call.
        /// </summary>
        void DuplicateRegionAndChangeKnittingTechnology(IPatternData patternData, IDesignRegionData regionData);

        /// <summary>
        /// Source and target are typed as IRegionDataBase, wider than the IDesignRegionData used
        /// elsewhere, so either may be a region of another kind.
        /// </summary>
        void MoveRegionAfter(IPatternData patternData, IRegionDataBase source, IRegionDataBase target);

        /// <summary>
        /// Returns bool, so callers must check the result before treating the region as removed.
        /// </summary>
        bool RemoveRegion(IPatternData patternData, IDesignRegionData regionData);

        void RemoveTechnicState(IPatternData patternData, IDesignRegionData regionData);

        /// <summary>
        /// The only asynchronous member of this service. Callers must await the task before acting
        /// on the bool it carries.
        /// </summary>
        Task<bool> AddSingleShapeToRegion(ISingleShape singleShape, IDesignRegionData designRegionData);

        /// <summary>
        /// The four Check methods take IEnumerable&lt;Key16&gt;. A lazy query passed in runs only
        /// when the implementation enumerates it, so its source must stay unchanged until the call
        /// returns.
        /// </summary>
        void CheckColorParameterDependencies(IPatternData patternData, System.Collections.Generic.IEnumerable<Key16> keys);

        void CheckYcDependencies(IPatternData patternData, System.Collections.Generic.IEnumerable<Key16> ycKeys);

        void CheckYcTrackDependencies(IPatternData patternData, System.Collections.Generic.IEnumerable<Key16> keys);

        void CheckYdDependencies(IPatternData patternData, System.Collections.Generic.IEnumerable<Key16> ydiKeys);
    }

    public interface IShapeService
    {
        IShapeSize AddShapeSize(IPatternData patternData);

        /// <summary>
        /// Reports through its bool result whether the shape size was removed.
        /// </summary>
        bool RemoveShapeSize(IPatternData patternData, IShapeSize shapeSize);

        void RemoveFloatingSingleShapeFromRegion(IPatternData patternData, IDesignRegionData designRegionData, ISingleShape singleShape);

        /// <summary>
        /// Unlike the singular overload, this takes no region, so only the pattern and the shape
        /// scope which regions are touched.
        /// </summary>
        void RemoveFloatingSingleShapeFromRegions(IPatternData patternData, ISingleShape singleShape);

        /// <summary>
        /// Success is reported only as a bool. The contract gives no error detail for a failed
        /// save.
        /// </summary>
        bool SaveLocalizedSingleShapeAsNewFile(ISingleShape singleShape, string filename);

        /// <summary>
        /// Works on a shape view model supplied by the caller and returns nothing, so the outcome
        /// is seen in that target object.
        /// </summary>
        void ImportShape(IShapeDataViewModel targetShapeData);
    }

    public interface ITechnicService
    {
        /// <summary>
        /// The three overloads start from a region (with a twoParts flag), from a technic state, or
        /// from a design state together with a region. Because the task carries an
        /// AsynchronousResult, callers must tell InProgress and Failed apart from Success rather
        /// than treat a finished task as success.
        /// </summary>
        Task<AsynchronousResult> BeginStartTechnicProcess(IDesignRegionData region, bool twoParts);

        /// <summary>
        /// Lets callers check for a running process before calling a BeginStartTechnicProcess
        /// overload.
        /// </summary>
        bool IsTechnicProcessInProgress { get; }

        Task<AsynchronousResult> BeginStartTechnicProcess(ITechnicStateData technicState);

        Task<AsynchronousResult> BeginStartTechnicProcess(IDesignStateData designState, IDesignRegionData region);

        bool CreateSequenceFromOrder(IDesignStateData designState, Key16 orderKey);

        /// <summary>
        /// orderDirectory is an out parameter, so the implementation must assign it on every return
        /// path. Its value after a false result is not defined by this contract.
        /// </summary>
        bool ExtractOrder(IDesignStateData designState, Key16 orderKey, string targetDirectory, out string orderDirectory);

        /// <summary>
        /// Takes an array of regions, so one call covers several regions with the same ITableYc.
        /// </summary>
        void ShowYc(IDesignRegionData[] regions, ITableYc yc);
    }

    public interface IToolWindowManagerService
    {
        /// <summary>
        /// The only command on this service. It belongs to the shape line details view, whose Exist
        /// and Get members sit at the end of the two lists below.
        /// </summary>
        ActionRibbonCommand ShowShapeLineDetailsViewCommand { get; }

        /// <summary>
        /// Each Exist method answers whether that tool window is present, and matches a Get method
        /// below by name suffix and parameters.
        /// </summary>
        bool ExistToolWindowConfiguration();

        bool ExistToolWindowDrawingOptions();

        bool ExistToolWindowFileReport();

        bool ExistToolWindowGlobalStatusMonitor();

        bool ExistToolWindowKnittingElements();

        bool ExistToolWindowKnittingElementSymbols();

        bool ExistToolWindowMachineConfiguration();

        bool ExistToolWindowMultiSystemColors();

        bool ExistToolWindowNeedleActionSymbols();

        bool ExistToolWindowOutput();

        bool ExistToolWindowParameterTableCarriageSpeed();

        bool ExistToolWindowParameterTableColor();

        bool ExistToolWindowParameterTableRefCycles();

        bool ExistToolWindowParameterTableJacquard();

        /// <summary>
        /// Overloads keyed by a pattern element view model, a single shape or a knitting element
        /// tie the query to that object. The matching Get methods take the same argument.
        /// </summary>
        bool ExistToolWindowParameterTableJacquard(IPatternElementDataViewModel patternElementDataViewModel);

        bool ExistToolWindowParameterTableKnittingRangeType();

        bool ExistToolWindowParameterTableMeasurement();

        bool ExistToolWindowParameterTableOrder();

        bool ExistToolWindowParameterTableRackingCorrection();

        bool ExistToolWindowParameterTableRangeAttribute(ISingleShape singleShape);

        bool ExistToolWindowParameterTableReclaiming();

        bool ExistToolWindowParameterTableRowRangeMark(IKnittingElementData knittingElementData);

        bool ExistToolWindowParameterTableSintralFunctions();

        bool ExistToolWindowParameterTableSintralFunctionsCall();

        bool ExistToolWindowParameterTableSintralPrint();

        bool ExistToolWindowParameterTableStitchDensity();

        bool ExistToolWindowParameterTableStitchLength();

        bool ExistToolWindowParameterTableStitchLengthSecond();

        bool ExistToolWindowParameterTableTakeDownAuxiliary();

        bool ExistToolWindowParameterTableTakeDownMain();

        bool ExistToolWindowParameterTableYarnMeasureWheel();

        bool ExistToolWindowParameterTableYarnToColorAssignment();

        bool ExistToolWindowParameterTableYci();

        bool ExistToolWindowParameterTableYdi();

        bool ExistToolWindowParameterTableYpi();

        bool ExistToolWindowPatternColors();

        bool ExistToolWindowPatternElements();

        bool ExistToolWindowPlatingColors();

        bool ExistToolWindowRegions();

        bool ExistToolWindowShapeAttributeSymbols();

        bool ExistToolWindowShapeLineProperties();

        bool ExistToolWindowShapeMarkProperties();

        bool ExistToolWindowShapes();

        bool ExistToolWindowTechnicalProcessingControl();

        bool ExistToolWindowWebBrowserControl();

        bool ExistToolWindowYarnCarrierEdition();

        bool ExistToolWindowYarnDefinition();

        bool ExistToolWindowPlatingColorsSelection();

        bool ExistToolWindowYarnConsumption();

        bool ExistToolWindowShapeLineDetailsView();

        /// <summary>
        /// CanBeNull is a JetBrains static-analysis annotation with no runtime effect. It marks
        /// every Get method here as able to return null, so callers must null-check each result.
        /// </summary>
        [CanBeNull]
        IToolWindowYarnConsumption GetToolWindowYarnConsumption();

        [CanBeNull]
        IToolWindowConfiguration GetToolWindowConfiguration();

        [CanBeNull]
        IToolWindowDrawingOptions GetToolWindowDrawingOptions();

        [CanBeNull]
        IToolWindowFileReport GetToolWindowFileReport();

        [CanBeNull]
        IToolWindowGlobalStatusMonitor GetToolWindowGlobalStatusMonitor();

        [CanBeNull]
        IToolWindowKnittingElements GetToolWindowKnittingElements();

        [CanBeNull]
        IToolWindowKnittingElementSymbols GetToolWindowKnittingElementSymbols();

        [CanBeNull]
        IToolWindowMachineConfiguration GetToolWindowMachineConfiguration();

        [CanBeNull]
        IToolWindowMultiSystemColors GetToolWindowMultiSystemColors();

        [CanBeNull]
        IToolWindowNeedleActionSymbols GetToolWindowNeedleActionSymbols();

        [CanBeNull]
        IToolWindowOutput GetToolWindowOutput();

        [CanBeNull]
        IToolWindowParameterTableCarriageSpeed GetToolWindowParameterTableCarriageSpeed();

        [CanBeNull]
        IToolWindowParameterTableColor GetToolWindowParameterTableColor();

        [CanBeNull]
        IToolWindowParameterTableRefCycles GetToolWindowParameterTableRefCycles();

        [CanBeNull]
        IToolWindowParameterTableJacquard GetToolWindowParameterTableJacquard();

        [CanBeNull]
        IToolWindowParameterTableKnittingRangeType GetToolWindowParameterTableKnittingRangeType();

        [CanBeNull]
        IToolWindowParameterTableMeasurement GetToolWindowParameterTableMeasurement();

        [CanBeNull]
        IToolWindowParameterTableOrder GetToolWindowParameterTableOrder();

        [CanBeNull]
        IToolWindowParameterTableRackingCorrection GetToolWindowParameterTableRackingCorrection();

        [CanBeNull]
        IToolWindowParameterTableRangeAttribute GetToolWindowParameterTableRangeAttribute(ISingleShape singleShape);

        [CanBeNull]
        IToolWindowParameterTableReclaiming GetToolWindowParameterTableReclaiming();

        [CanBeNull]
        IToolWindowParameterTableRowRangeMark GetToolWindowParameterTableRowRangeMark(IKnittingElementData knittingElementData);

        [CanBeNull]
        IToolWindowParameterTableSintralFunctions GetToolWindowParameterTableSintralFunctions();

        [CanBeNull]
        IToolWindowParameterTableSintralFunctionsCall GetToolWindowParameterTableSintralFunctionsCall();

        [CanBeNull]
        IToolWindowParameterTableSintralPrint GetToolWindowParameterTableSintralPrint();

        [CanBeNull]
        IToolWindowParameterTableStitchDensity GetToolWindowParameterTableStitchDensity();

        [CanBeNull]
        IToolWindowParameterTableStitchLength GetToolWindowParameterTableStitchLength();

        [CanBeNull]
        IToolWindowParameterTableStitchLengthSecond GetToolWindowParameterTableStitchLengthSecond();

        [CanBeNull]
        IToolWindowParameterTableTakeDownAuxiliary GetToolWindowParameterTableTakeDownAuxiliary();

        [CanBeNull]
        IToolWindowParameterTableTakeDownMain GetToolWindowParameterTableTakeDownMain();

        [CanBeNull]
        IToolWindowParameterTableYarnMeasureWheel GetToolWindowParameterTableYarnMeasureWheel();

        [CanBeNull]
        IToolWindowParameterTableYarnToColorAssignment GetToolWindowParameterTableYarnToColorAssignment();

        [CanBeNull]
        IToolWindowParameterTableYci GetToolWindowParameterTableYci();

        [CanBeNull]
        IToolWindowParameterTableYdi GetToolWindowParameterTableYdi();

        [CanBeNull]
        IToolWindowParameterTableYpi GetToolWindowParameterTableYpi();

        [CanBeNull]
        IToolWindowPatternColors GetToolWindowPatternColors();

        [CanBeNull]
        IToolWindowPatternElements GetToolWindowPatternElements();

        [CanBeNull]
        IToolWindowPlatingColors GetToolWindowPlatingColors();

        [CanBeNull]
        IToolWindowRegions GetToolWindowRegions();

        [CanBeNull]
        IToolWindowShapeAttributeSymbols GetToolWindowShapeAttributeSymbols();

        [CanBeNull]
        IToolWindowShapeLineProperties GetToolWindowShapeLineProperties();

        [CanBeNull]
        IToolWindowShapeMarkProperties GetToolWindowShapeMarkProperties();

        [CanBeNull]
        IToolWindowShapes GetToolWindowShapes();

        [CanBeNull]
        IToolWindowTechnicalProcessingControl GetToolWindowTechnicalProcessingControl();

        [CanBeNull]
        IToolWindowWebBrowserControl GetToolWindowWebBrowserControl();

        [CanBeNull]
        IToolWindowYarnCarrierEdition GetToolWindowYarnCarrierEdition();

        [CanBeNull]
        IToolWindowYarnDefinition GetToolWindowYarnDefinition();

        [CanBeNull]
        IToolWindowPlatingColorsSelection GetToolWindowPlatingColorsSelection();

        /// <summary>
        /// The second Jacquard accessor, keyed by a pattern element view model like its Exist
        /// counterpart.
        /// </summary>
        [CanBeNull]
        IToolWindowParameterTableJacquard GetToolWindowParameterTableJacquard(IPatternElementDataViewModel patternElementDataViewModel);

        [CanBeNull]
        IToolWindowShapeLineDetailsView GetToolWindowShapeLineDetailsView();

        /// <summary>
        /// Takes the base type, so any window interface extending IToolWindowBase can be passed,
        /// including every one declared in MainWindow.Views.
        /// </summary>
        void RemoveToolWindow(IToolWindowBase toolWindowToDestroy);
    }

    public interface IViewManagerService
    {
        /// <summary>
        /// Everything about the view to open is bundled in OpenViewParameter, and the opened view
        /// comes back as IViewBase.
        /// </summary>
        IViewBase OpenView(OpenViewParameter openViewParameter);

        /// <summary>
        /// Filters by a state reference and a view type together.
        /// </summary>
        bool IsAnyViewAlive(IDataContract stateDataBaseRef, ViewType viewType);

        /// <summary>
        /// Unlike IsAnyViewAlive, this goes by state reference alone, with no view type.
        /// </summary>
        void CloseAllActiveViews(IDataContract stateDataBaseRef);

        /// <summary>
        /// Looks views up per state reference, while GetAllViews below selects by view type alone.
        /// </summary>
        IViewBase[] GetAllActiveViews(IDataContract stateDataBaseRef);

        IViewBase[] GetAllViews(ViewType viewType);

        /// <summary>
        /// Get-only; the active view cannot be assigned through this interface.
        /// </summary>
        IViewBase CurrentActiveView { get; }

        /// <summary>
        /// The Open, StartSintralCheck, import and export members each take a design region.
        /// ImportSetup and ExportMachineData also take the owning pattern.
        /// </summary>
        void OpenSintral(IDesignRegionData regionData);

        void OpenJacquard(IDesignRegionData regionData);

        void OpenSetup(IDesignRegionData regionData);

        void OpenWkt(IDesignRegionData regionData);

        void StartSintralCheck(IDesignRegionData regionData);

        void ImportSetup(IPatternData patternData, IDesignRegionData regionData);

        void ExportMachineData(IPatternData patternData, IDesignRegionData regionData);

        /// <summary>
        /// Brings the view of a design state (of a multi design pattern) to the front, where one is
        /// open.
        /// </summary>
        void ActivateDesignState(IDesignStateData designState);

        /// <summary>
        /// Subscribers receive the view in the event arguments, which tells them which document
        /// window is closing.
        /// </summary>
        event EventHandler<System.EventArgs<IViewBase>> DocumentWindowClose;
    }
}
