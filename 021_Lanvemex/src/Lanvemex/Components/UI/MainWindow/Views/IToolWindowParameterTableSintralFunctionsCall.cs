/*
 * Parameter table tool window whose InnerContent is the per-row function-call table controller,
 * the counterpart of the global one.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableSintralFunctionsCall

	public interface IToolWindowParameterTableSintralFunctionsCall : IToolWindowBase
	{
		ITableRowSintralFunctionCallController InnerContent { get; }
	}

	#endregion Interface IToolWindowParameterTableSintralFunctionsCall
}
