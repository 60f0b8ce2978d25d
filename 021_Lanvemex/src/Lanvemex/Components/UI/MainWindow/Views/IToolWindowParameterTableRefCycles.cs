/*
 * Parameter table tool window whose read-only InnerContent is the cycle table controller.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableRefCycles

	public interface IToolWindowParameterTableRefCycles : IToolWindowBase
	{
		ITableCycleController InnerContent { get; }
	}

	#endregion //Interface IToolWindowParameterTableRefCycles
}
