using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RTS.J(areas, area) is areas.Remove(area): the knitting range pass
	/// of SingleShapeBusiness.KnittingRangePass.cs drops a processed area from its active and its remaining areas.
	/// </summary>
	internal static class RTS
	{
		public static bool J(List<SingleShapeBusiness.BNV> areas, SingleShapeBusiness.BNV area)
		{
			return areas.Remove(area);
		}
	}
}
