/*
 * Parameter table tool window whose InnerContent is the stitch density table control, a control
 * rather than a controller.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
    #region Interface IToolWindowParameterTableStitchDensity

    public interface IToolWindowParameterTableStitchDensity : IToolWindowBase
    {
        IStitchDensityTableControl InnerContent { get; }
    }
    
    #endregion Interface IToolWindowParameterTableStitchDensity
}
