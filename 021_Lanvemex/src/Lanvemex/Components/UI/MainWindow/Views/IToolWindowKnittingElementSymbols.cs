/*
 * Tool window whose InnerContent is the knitting element symbols control; opening and closing come
 * from the base interface.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowKnittingElementSymbols

    public interface IToolWindowKnittingElementSymbols : IToolWindowBase
    {
        IKnittingElementSymbolsControl InnerContent { get; }
    }
    
    #endregion Interface IToolWindowKnittingElementSymbols
}
