using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WXS.J(map, id) is map[id]: the start row recorded for a placement,
	/// which the start row query of SingleShapeBusiness.KnittingRangePass.cs returns after DTS found it.
	/// </summary>
	internal static class WXS
	{
		public static int J(Dictionary<Guid, int> map, Guid id)
		{
			return map[id];
		}
	}
}
