using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GEE.J(map, id) is map[id]: the end recorded for a placement on the
	/// row grid, which the raster fill of SingleShapeBusiness.KnittingRangePass.cs reads after OTS found it.
	/// </summary>
	internal static class GEE
	{
		public static double J(Dictionary<Guid, double> map, Guid id)
		{
			return map[id];
		}
	}
}
