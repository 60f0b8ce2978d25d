using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LTS.J() is new Dictionary<Guid, int>(): the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs starts its map of each placement's first row (by placement id) empty.
	/// </summary>
	internal static class LTS
	{
		public static Dictionary<Guid, int> J()
		{
			return new Dictionary<Guid, int>();
		}
	}
}
