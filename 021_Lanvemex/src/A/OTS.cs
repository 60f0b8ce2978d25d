using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OTS.J(map, id) is map.ContainsKey(id): the raster fill of
	/// SingleShapeBusiness.KnittingRangePass.cs prefers the end recorded for a placement on the row grid (GEE).
	/// </summary>
	internal static class OTS
	{
		public static bool J(Dictionary<Guid, double> map, Guid id)
		{
			return map.ContainsKey(id);
		}
	}
}
