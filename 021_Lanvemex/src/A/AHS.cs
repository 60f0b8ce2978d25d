using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AHS.J(ranges) is ranges.GetEnumerator(): the raster fill of
	/// SingleShapeBusiness.KnittingRangePass.cs walks the segments over a raster's span (PHS).
	/// </summary>
	internal static class AHS
	{
		public static IEnumerator<TRV> J(IEnumerable<TRV> ranges)
		{
			return ranges.GetEnumerator();
		}
	}
}
