using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JTS.J(list, areas) is list.AddRange(areas): the knitting range
	/// pass of SingleShapeBusiness.KnittingRangePass.cs adds the areas entered at a boundary to its active areas.
	/// </summary>
	internal static class JTS
	{
		public static void J(List<SingleShapeBusiness.BNV> list, IEnumerable<SingleShapeBusiness.BNV> areas)
		{
			list.AddRange(areas);
		}
	}
}
