/*
 * Tool window whose InnerContent is the knitting element list control; visibility is handled
 * through the base interface.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
    #region Interface IToolWindowKnittingElements

    public interface IToolWindowKnittingElements : IToolWindowBase
    {
        IKnittingElementListControl InnerContent { get; }
    }
    
    #endregion Interface IToolWindowKnittingElements
}
