/*
 * Parameter table tool window whose read-only InnerContent is the print table controller.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableSintralPrint

	public interface IToolWindowParameterTableSintralPrint : IToolWindowBase
	{
		ITableSintralPrintController InnerContent { get; }
	}

	#endregion Interface IToolWindowParameterTableSintralPrint
}
