/*
 * Parameter table tool window whose InnerContent is the global function-call table controller, as
 * opposed to the per-row one.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableSintralFunctions

	public interface IToolWindowParameterTableSintralFunctions : IToolWindowBase
	{
		ITableGlobalSintralFunctionCallController InnerContent { get; }
	}

	#endregion //Interface IToolWindowParameterTableSintralFunctions
}
