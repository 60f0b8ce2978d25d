using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FAS.J(ranges) is ranges.Count: the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs merges its segments only where there are at least two.
	/// </summary>
	internal static class FAS
	{
		public static int J(List<TRV> ranges)
		{
			return ranges.Count;
		}
	}
}
