using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DTS.J(map, id) is map.ContainsKey(id): the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs keeps only the first row it sees for a placement, and its start row
	/// query prefers a recorded one (WXS).
	/// </summary>
	internal static class DTS
	{
		public static bool J(Dictionary<Guid, int> map, Guid id)
		{
			return map.ContainsKey(id);
		}
	}
}
