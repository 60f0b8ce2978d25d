using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NTS.J(areas) is areas.GetEnumerator(): the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs walks its areas with the list's own enumerator (YTS, XTS).
	/// </summary>
	internal static class NTS
	{
		public static List<SingleShapeBusiness.BNV>.Enumerator J(List<SingleShapeBusiness.BNV> areas)
		{
			return areas.GetEnumerator();
		}
	}
}
