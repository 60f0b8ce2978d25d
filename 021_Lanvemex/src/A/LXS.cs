using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LXS.J(item, origin, distance, rotationAngle, fix, moved) is
	/// item.SetHorizTargetPosFromPointAndAddingAngledDistance(origin, distance, rotationAngle, fix,
	/// moved): SingleShapeBusiness.GradingPointMoves.cs calls it where "horizontal" holds and XXS otherwise.
	/// </summary>
	internal static class LXS
	{
		public static void J(ITableItemRefPositionInfoBase item, Position<double> origin, double distance, int rotationAngle, bool fix, bool moved)
		{
			item.SetHorizTargetPosFromPointAndAddingAngledDistance(origin, distance, rotationAngle, fix, moved);
		}
	}
}
