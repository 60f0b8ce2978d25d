using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YTS.J(ref enumerator) is enumerator.MoveNext(), over the areas'
	/// enumerator of NTS (SingleShapeBusiness.KnittingRangePass.cs).
	/// </summary>
	internal static class YTS
	{
		public static bool J(ref List<SingleShapeBusiness.BNV>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
