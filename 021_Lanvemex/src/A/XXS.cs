using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XXS.J(item, origin, distance, rotationAngle, fix, moved) is
	/// item.SetVerticalTargetPosFromPointAndAddingAngledDistance(origin, distance, rotationAngle, fix,
	/// moved): the vertical branch where SingleShapeBusiness.GradingPointMoves.cs calls LXS for the horizontal one; SingleShapeBusiness.GradingPointMoves.cs also sets
	/// the partner of a vertically moved pair with it.
	/// </summary>
	internal static class XXS
	{
		public static void J(ITableItemRefPositionInfoBase item, Position<double> origin, double distance, int rotationAngle, bool fix, bool moved)
		{
			item.SetVerticalTargetPosFromPointAndAddingAngledDistance(origin, distance, rotationAngle, fix, moved);
		}
	}
}
