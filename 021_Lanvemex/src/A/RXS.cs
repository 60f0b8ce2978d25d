using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RXS.J(item, right, rotationAngle) is
	/// item.GetHorizonalDistance(right, rotationAngle): SingleShapeBusiness.KnittingRangeConversion.cs measures the pair's position on X with
	/// it ("the distance between the last checked x value and the computed position of the pair").
	/// </summary>
	internal static class RXS
	{
		public static double J(ITableItemRefPositionInfoBase item, ITableItemRefPositionInfoBase right, int rotationAngle)
		{
			return item.GetHorizonalDistance(right, rotationAngle);
		}
	}
}
