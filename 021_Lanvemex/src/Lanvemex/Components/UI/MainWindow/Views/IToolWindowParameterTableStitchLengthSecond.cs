/*
 * Parameter table tool window whose InnerContent is the second stitch length table controller,
 * separate from the stitch length window's controller.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
    #region Interface IToolWindowParameterTableStitchLengthSecond

    public interface IToolWindowParameterTableStitchLengthSecond : IToolWindowBase
    {
        ITableStitchLengthSecondController InnerContent { get; }
    }
    
    #endregion Interface IToolWindowParameterTableStitchLengthSecond
}
