/*
 * Tool window that holds the import report control as its typed inner content.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowFileReport

	public interface IToolWindowFileReport : IToolWindowBase
	{
		IImportReport InnerContent { get; }
	}

	#endregion Interface IToolWindowFileReport
}
