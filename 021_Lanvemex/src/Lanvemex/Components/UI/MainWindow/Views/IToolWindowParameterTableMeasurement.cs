/*
 * Parameter table tool window whose InnerContent is the measurement table controller, and nothing
 * else.
 */
using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowParameterTableMeasurement

	public interface IToolWindowParameterTableMeasurement : IToolWindowBase
	{
		ITableMeasurementController InnerContent { get; }
	}

	#endregion Interface IToolWindowParameterTableMeasurement
}
