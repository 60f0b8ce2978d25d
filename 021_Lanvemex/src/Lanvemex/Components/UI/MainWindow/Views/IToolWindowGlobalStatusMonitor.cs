/*
 * Tool window that holds the global status monitor, read through InnerContent and driven by the
 * base window members.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowGlobalStatusMonitor

	public interface IToolWindowGlobalStatusMonitor : IToolWindowBase
	{
		IGlobalStatusMonitor InnerContent { get; }
	}

	#endregion Interface IToolWindowGlobalStatusMonitor
}
