using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HFE.J(position) is position.DataItem, the position's table item:
	/// its 58 calls (SingleShapeBusiness.KnittingRangeConversion.cs, SingleShapeBusiness.GradingPointMoves.cs, SingleShapeBusiness.DependentGradingPoints.cs, FabricPieceBusiness.ImageCopy.cs, ...) hand it to NCF, which reads the
	/// item's target position, and to the position extensions' setters.
	/// </summary>
	internal static class HFE
	{
		public static ITableItemRefPositionInfoBase J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.DataItem;
		}
	}
}
