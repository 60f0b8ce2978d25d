/*
 * Tool window whose InnerContent is the needle action symbols control; it adds nothing else to the
 * base interface.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowNeedleActionSymbols

    public interface IToolWindowNeedleActionSymbols : IToolWindowBase
    {
        INeedleActionSymbolsControl InnerContent { get; }
    }
    
    #endregion Interface IToolWindowNeedleActionSymbols
}
