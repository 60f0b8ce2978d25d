using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ETS.J() is new List<SingleShapeBusiness.BNV>(): the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs starts its list of active areas empty.
	/// </summary>
	internal static class ETS
	{
		public static List<SingleShapeBusiness.BNV> J()
		{
			return new List<SingleShapeBusiness.BNV>();
		}
	}
}
