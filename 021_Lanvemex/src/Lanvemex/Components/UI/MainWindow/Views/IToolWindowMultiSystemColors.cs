/*
 * Tool window that holds the multi-system colour control, exposed read-only as InnerContent.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowMultiSystemColors

	public interface IToolWindowMultiSystemColors : IToolWindowBase
	{
		IMultiSystemColorControl InnerContent { get; }
	}

	#endregion Interface IToolWindowMultiSystemColors
}
