/*
 * Declares the typed tool window contracts of the main window. Every interface here extends
 * IToolWindowBase and adds only a read-only InnerContent property, typed to the table or user
 * control that the window hosts. The tool window manager service returns these types from its Get
 * methods, and callers reach the hosted control through InnerContent. The file has no using
 * directives, so C# resolves the qualified names Tables, UserControls and UI.Views by walking
 * outward from the enclosing namespace.
 */
namespace Lanvemex.Components.UI.MainWindow.Views
{
    public interface IToolWindowParameterTableTakeDownMain : IToolWindowBase
    {
        /// <summary>
        /// Tables binds to Lanvemex.Components.UI.Tables by searching outward from this namespace.
        /// A Tables namespace added under MainWindow or MainWindow.Views would capture these
        /// references instead.
        /// </summary>
        Tables.ITableTakeDownMainController InnerContent { get; }
    }

    public interface IToolWindowParameterTableYarnMeasureWheel : IToolWindowBase
    {
        Tables.ITableYarnMeasureWheelController InnerContent { get; }
    }

    public interface IToolWindowParameterTableYarnToColorAssignment : IToolWindowBase
    {
        Tables.IYarnToColorAssignmentTableControl InnerContent { get; }
    }

    public interface IToolWindowParameterTableYci : IToolWindowBase
    {
        Tables.IYciTableControl InnerContent { get; }
    }

    public interface IToolWindowParameterTableYdi : IToolWindowBase
    {
        Tables.IYdiTableControl InnerContent { get; }
    }

    public interface IToolWindowParameterTableYpi : IToolWindowBase
    {
        Tables.ITableYpiController InnerContent { get; }
    }

    public interface IToolWindowPatternColors : IToolWindowBase
    {
        UserControls.IPatternColorControl InnerContent { get; }
    }

    public interface IToolWindowPatternElements : IToolWindowBase
    {
        UserControls.IPatternElementListControl InnerContent { get; }
    }

    public interface IToolWindowPlatingColors : IToolWindowBase
    {
        UserControls.IPlatingColorControl InnerContent { get; }
    }

    public interface IToolWindowPlatingColorsSelection : IToolWindowBase
    {
        UserControls.IPlatingColorSelectionControl InnerContent { get; }
    }

    public interface IToolWindowRegions : IToolWindowBase
    {
        UserControls.IRegionManagementControl InnerContent { get; }
    }

    public interface IToolWindowShapeAttributeSymbols : IToolWindowBase
    {
        UserControls.IShapeAttributeSymbolsControl InnerContent { get; }
    }

    /// <summary>
    /// The UI prefix is needed here. A bare Views would bind first to the enclosing
    /// MainWindow.Views namespace, not to Lanvemex.Components.UI.Views.
    /// </summary>
    public interface IToolWindowShapeLineDetailsView : IToolWindowBase
    {
        UI.Views.IShapeLineDetailsViewController InnerContent { get; }
    }

    public interface IToolWindowShapeLineProperties : IToolWindowBase
    {
        UserControls.IShapeLinePropertiesController InnerContent { get; }
    }

    public interface IToolWindowShapeMarkProperties : IToolWindowBase
    {
        UserControls.IShapeMarkPropertiesController InnerContent { get; }
    }

    public interface IToolWindowShapes : IToolWindowBase
    {
        UserControls.IShapeListControl InnerContent { get; }
    }

    public interface IToolWindowTechnicalProcessingControl : IToolWindowBase
    {
        UserControls.ITechnicalProcessingControl InnerContent { get; }
    }

    public interface IToolWindowWebBrowserControl : IToolWindowBase
    {
        UserControls.IWebControl InnerContent { get; }
    }

    public interface IToolWindowYarnCarrierEdition : IToolWindowBase
    {
        Tables.IYarnCarrierTableControl InnerContent { get; }
    }

    public interface IToolWindowYarnConsumption : IToolWindowBase
    {
        UserControls.IYarnConsumptionController InnerContent { get; }
    }

    public interface IToolWindowYarnDefinition : IToolWindowBase
    {
        Tables.ITableYarnController InnerContent { get; }
    }
}
