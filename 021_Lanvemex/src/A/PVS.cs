using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PVS.J(ref enumerator) is enumerator.MoveNext(), over the segments'
	/// enumerator of CDS (SingleShapeBusiness.KnittingRangePass.cs).
	/// </summary>
	internal static class PVS
	{
		public static bool J(ref List<TRV>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
