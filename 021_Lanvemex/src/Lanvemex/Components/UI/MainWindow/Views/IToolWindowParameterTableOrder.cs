/*
 * Parameter table tool window that exposes the order table control as its read-only InnerContent.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
    #region Interface IToolWindowParameterTableOrder

    public interface IToolWindowParameterTableOrder : IToolWindowBase
    {
        IOrderTableControl InnerContent { get; }
    }
    
    #endregion Interface IToolWindowParameterTableOrder
}
