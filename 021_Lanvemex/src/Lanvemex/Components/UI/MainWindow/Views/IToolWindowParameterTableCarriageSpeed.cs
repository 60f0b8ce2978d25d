/*
 * Parameter table tool window whose InnerContent is the carriage speed table controller,
 * read-only, plus the base members.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableCarriageSpeed

	public interface IToolWindowParameterTableCarriageSpeed : IToolWindowBase
	{
		ITableCarriageSpeedController InnerContent { get; }
	}

	#endregion //Interface IToolWindowParameterTableCarriageSpeed
}
