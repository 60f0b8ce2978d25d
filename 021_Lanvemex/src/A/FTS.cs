using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FTS.J(areas, index) is areas[index]: the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs takes its first position from the start of the first area of its list
	/// (sorted by start).
	/// </summary>
	internal static class FTS
	{
		public static SingleShapeBusiness.BNV J(List<SingleShapeBusiness.BNV> areas, int index)
		{
			return areas[index];
		}
	}
}
