/*
 * Carriage-speed node with a nullable Speed; NodeChanged carries a
 * TableItemRefNodeCarriageSpeedProperties value.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableItemNodeCarriageSpeedViewModel : ITableItemNodeBaseViewModel<Data.PatternData.Tables.ITableItemRefNodeCarriageSpeed>
	{
		double? Speed { get; set; }

		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefNodeCarriageSpeedProperties>> NodeChanged;
	}
}
