using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JXS.J(item, distance, rotationAngle, fix, moved) is
	/// item.SetHorizontalTargetPosAgainstVerticalAxis(distance, rotationAngle, fix, moved): SingleShapeBusiness.GradingPointMoves.cs
	/// calls it where "horizontal" holds and SXS otherwise.
	/// </summary>
	internal static class JXS
	{
		public static void J(ITableItemRefPositionInfoBase item, double distance, int rotationAngle, bool fix, bool moved)
		{
			item.SetHorizontalTargetPosAgainstVerticalAxis(distance, rotationAngle, fix, moved);
		}
	}
}
