using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZXS.J(item, top, rotationAngle) is item.GetVerticalDistance(top,
	/// rotationAngle): SingleShapeBusiness.GradingPointMoves.cs, which works on an upper and a lower point, takes their current
	/// distance with it before it spreads the difference to a requested length.
	/// </summary>
	internal static class ZXS
	{
		public static double J(ITableItemRefPositionInfoBase item, ITableItemRefPositionInfoBase top, int rotationAngle)
		{
			return item.GetVerticalDistance(top, rotationAngle);
		}
	}
}
