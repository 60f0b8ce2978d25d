/*
 * Parameter table tool window whose InnerContent is the colour table control rather than a table
 * controller.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableColor

	public interface IToolWindowParameterTableColor : IToolWindowBase
	{
        IColorTableControl InnerContent { get; }
    }

	#endregion Interface IToolWindowParameterTableColor
}
