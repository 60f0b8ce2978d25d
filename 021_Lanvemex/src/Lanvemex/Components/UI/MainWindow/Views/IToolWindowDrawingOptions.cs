/*
 * Tool window whose typed content is the drawing options control, alongside the base open and
 * close members.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowDrawingOptions

	public interface IToolWindowDrawingOptions : IToolWindowBase
	{
		IDrawingOptionControl InnerContent { get; }
	}

	#endregion //Interface IToolWindowDrawingOptions

}
