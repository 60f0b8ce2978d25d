using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XTS.J(ref enumerator) is enumerator.Current, the area of NTS's
	/// enumerator (CFV.KnittingRangePass.cs).
	/// </summary>
	internal static class XTS
	{
		public static CFV.BNV J(ref List<CFV.BNV>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
