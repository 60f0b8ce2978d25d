/*
 * Parameter table tool window whose InnerContent is the racking correction table controller; the
 * rest comes from the base tool window.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
    #region Interface IToolWindowParameterTableRackingCorrection

    public interface IToolWindowParameterTableRackingCorrection : IToolWindowBase
    {
        ITableRackingCorrectionController InnerContent { get; }
    }
    
    #endregion Interface IToolWindowParameterTableRackingCorrection
}
