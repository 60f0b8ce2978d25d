/*
 * Parameter table tool window whose InnerContent is the take-down auxiliary table controller,
 * exposed read-only beside the base window members.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
    #region Interface IToolWindowParameterTableTakeDownAuxiliary

    public interface IToolWindowParameterTableTakeDownAuxiliary : IToolWindowBase
    {
        ITableTakeDownAuxiliaryController InnerContent { get; }
    }
    
    #endregion Interface IToolWindowParameterTableTakeDownAuxiliary
}
