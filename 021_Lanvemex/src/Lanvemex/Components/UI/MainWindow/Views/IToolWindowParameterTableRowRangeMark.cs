/*
 * Tool window that exposes the row range mark table controller.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	public interface IToolWindowParameterTableRowRangeMark : IToolWindowBase
	{
		ITableRowRangeMarkController InnerContent { get; }
	}
}
