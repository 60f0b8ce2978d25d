/*
 * Parameter table tool window that exposes the jacquard table control as its read-only
 * InnerContent.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableJacquard

	public interface IToolWindowParameterTableJacquard : IToolWindowBase
	{
		IJacquardTableControl InnerContent { get; }
	}

	#endregion //Interface IToolWindowParameterTableJacquard
}
