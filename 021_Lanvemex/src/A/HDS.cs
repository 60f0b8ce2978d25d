using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HDS.J(ref enumerator) is enumerator.Current, the segment of CDS's
	/// enumerator (SingleShapeBusiness.KnittingRangePass.cs).
	/// </summary>
	internal static class HDS
	{
		public static TRV J(ref List<TRV>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
