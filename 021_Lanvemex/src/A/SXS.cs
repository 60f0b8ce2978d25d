using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SXS.J(item, distance, rotationAngle, fix, moved) is
	/// item.SetVerticalTargetPosAgainstHorizontalAxis(distance, rotationAngle, fix, moved): the
	/// vertical branch where SingleShapeBusiness.GradingPointMoves.cs calls JXS for the horizontal one.
	/// </summary>
	internal static class SXS
	{
		public static void J(ITableItemRefPositionInfoBase item, double distance, int rotationAngle, bool fix, bool moved)
		{
			item.SetVerticalTargetPosAgainstHorizontalAxis(distance, rotationAngle, fix, moved);
		}
	}
}
