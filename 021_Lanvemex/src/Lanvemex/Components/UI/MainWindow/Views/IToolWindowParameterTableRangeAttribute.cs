/*
 * Parameter table tool window whose read-only InnerContent is the range attribute table
 * controller.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableRangeAttribute

	public interface IToolWindowParameterTableRangeAttribute : IToolWindowBase
	{
		ITableRangeAttributeController InnerContent { get; }
	}

	#endregion Interface IToolWindowParameterTableRangeAttribute
}
