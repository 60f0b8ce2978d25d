using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZTS.J(areas) is areas.Count: the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs runs until as many areas are processed as the list held.
	/// </summary>
	internal static class ZTS
	{
		public static int J(List<SingleShapeBusiness.BNV> areas)
		{
			return areas.Count;
		}
	}
}
