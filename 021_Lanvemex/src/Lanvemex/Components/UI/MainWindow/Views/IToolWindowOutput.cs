/*
 * Tool window that holds the output control as its read-only InnerContent.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowOutput

	public interface IToolWindowOutput : IToolWindowBase
	{
		IOutputControl InnerContent { get; }
	}

	#endregion Interface IToolWindowOutput
}
