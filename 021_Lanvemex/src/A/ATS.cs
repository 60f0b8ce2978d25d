using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ATS.J(map, id, row) is map.Add(id, row): the knitting range pass
	/// of SingleShapeBusiness.KnittingRangePass.cs records a placement's first row, after DTS found none.
	/// </summary>
	internal static class ATS
	{
		public static void J(Dictionary<Guid, int> map, Guid id, int row)
		{
			map.Add(id, row);
		}
	}
}
