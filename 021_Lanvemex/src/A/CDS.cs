using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CDS.J(ranges) is ranges.GetEnumerator(): the merge of
	/// SingleShapeBusiness.KnittingRangePass.cs walks its segments with the list's own enumerator (PVS, HDS).
	/// </summary>
	internal static class CDS
	{
		public static List<TRV>.Enumerator J(List<TRV> ranges)
		{
			return ranges.GetEnumerator();
		}
	}
}
