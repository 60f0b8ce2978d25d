using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: STS.J() is new Dictionary<Guid, double>(): the knitting range pass
	/// of SingleShapeBusiness.KnittingRangePass.cs starts its map of where each placement's area ended (by placement
	/// id) empty.
	/// </summary>
	internal static class STS
	{
		public static Dictionary<Guid, double> J()
		{
			return new Dictionary<Guid, double>();
		}
	}
}
