using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ETS.J() is new List<CFV.BNV>(): the knitting range pass of
	/// CFV.KnittingRangePass.cs starts its list of active areas empty.
	/// </summary>
	internal static class ETS
	{
		public static List<CFV.BNV> J()
		{
			return new List<CFV.BNV>();
		}
	}
}
