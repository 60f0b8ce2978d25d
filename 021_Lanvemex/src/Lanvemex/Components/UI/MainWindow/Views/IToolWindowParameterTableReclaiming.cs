/*
 * Parameter table tool window that exposes the reclaiming table controller as its InnerContent.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableReclaiming

	public interface IToolWindowParameterTableReclaiming : IToolWindowBase
	{
		ITableReclaimingController InnerContent { get; }
	}

	#endregion Interface IToolWindowParameterTableReclaiming
}
