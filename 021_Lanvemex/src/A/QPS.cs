using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QPS.J() is new List<TRV>(): the segment lists that
	/// SingleShapeBusiness.KnittingRangePass.cs fills and merges and that SingleShapeBusiness.ShapeUpdate.cs hands to its knitting range pass.
	/// </summary>
	internal static class QPS
	{
		public static List<TRV> J()
		{
			return new List<TRV>();
		}
	}
}
